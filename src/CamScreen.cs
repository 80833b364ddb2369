using UnityEngine;

/// <summary>
/// Holds no behaviour; kept as an empty component.
/// </summary>
public class CamScreen : MonoBehaviour {

	// Use this for initialization
	public void Start ()  {
	
	}
	
	// Update is called once per frame
	public void Update ()  {
	
	}
	public void Main(){}
}
