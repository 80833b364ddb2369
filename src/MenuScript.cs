using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu: shows the chosen ship's properties, one entry per ship, in the properties Text.
/// </summary>
public class MenuScript : MonoBehaviour {

	public Transform PropertiesText;
	public string[] ShipProperties;

	public void SetProperties (int index) {
		PropertiesText.GetComponent<Text>().text = ShipProperties[index];
	}
}
