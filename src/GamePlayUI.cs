/*
 * Menu returns to the first scene in the build list by loading index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayUI : MonoBehaviour {
	
	// Use this for initialization
	public void Start ()  {
	
	}
	
	public void  Update (){
		
	}
	public void Menu () {
		
		Application.LoadLevel(0);
		
	}
	
	public void Main(){}
	
}
