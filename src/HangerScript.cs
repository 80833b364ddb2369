/*
 * Shows one ship at a time in the hangar and saves the choice under the selectedship key that the
 * race scene reads. SpawnShip instantiates the ship at CurrentIndex and passes that index to
 * MenuScript. NextShip, PreviousShip and RotateShip act on CurrentShip, which SpawnShip sets. Next
 * and Previous tell the shown ship to exit, raise its audio pitch, step the index with wraparound
 * and spawn the new ship.
 */
using UnityEngine;

public class HangerScript : MonoBehaviour {

	public Transform Ships;
	public Transform SpawnPoint1;
	public Transform ShipClones;
	public int CurrentIndex;
	public Transform CurrentShip;
	public float NextTimerDelay;
	public bool CanNext = false;
	public Transform MenuScript;
	// Use this for initialization
	public void Start ()  {
	
		CurrentIndex = PlayerPrefs.GetInt("selectedship");
	}
	
	// Update is called once per frame
	public void Update ()  {
	
	
	if (NextTimerDelay < Time.time)
	{CanNext = true;}
	
	}
	
	public void SpawnShip()
	{
	Transform ShipInstance = null;
		ShipInstance = Instantiate(Ships.GetChild(CurrentIndex),SpawnPoint1.position, Quaternion.identity) as Transform;
		ShipInstance.gameObject.SetActive(true);
		CurrentShip = ShipInstance;
		ShipInstance.parent = ShipClones;
		MenuScript menuScript = this.MenuScript.GetComponent<MenuScript>();
		menuScript.SetProperties(CurrentIndex);
	
	}//spawnship
	
	public void NextShip()
	{ this.MenuScript.audio.Play();
		// Update reopens CanNext 1.5 seconds after each step; a blocked call still plays the click
		// and saves the unchanged index.
		if (CanNext == true)
		{
		Debug.Log("next");
		ShipHangerScript ShipHangerScript = CurrentShip.GetChild(0).GetComponent<ShipHangerScript>();
		ShipHangerScript.status = "exit";
			CurrentShip.audio.pitch = 2.42f; 
		Debug.Log(ShipHangerScript.status + "exit try");
			CurrentIndex ++;
		// With 3 ships, index 2 steps to 3 and wraps to 0.
		if (CurrentIndex == Ships.childCount ){CurrentIndex = 0;}
			

		SpawnShip();
		
		NextTimerDelay = Time.time + 1.5f;
		CanNext = false;
		}
		PlayerPrefs.SetInt("selectedship", CurrentIndex );
	
	}//nextship
	
	
	public void RotateShip()
	{  this.MenuScript.audio.Play();
	ShipHangerScript ShipHangerScript = CurrentShip.GetChild(0).GetComponent<ShipHangerScript>();
		ShipHangerScript.status = "rotate";
	
}//rotate

	public void PreviousShip()
	{Debug.Log("previous");CurrentIndex --;
		ShipHangerScript ShipHangerScript = CurrentShip.GetChild(0).GetComponent<ShipHangerScript>();
		ShipHangerScript.status = "exit";
		CurrentShip.audio.pitch = 2.42f;
		// Wraps to the last ship; no delay applies here.
		if (CurrentIndex < 0 && Ships.childCount > 0){CurrentIndex = Ships.childCount - 1;}
		SpawnShip();
		PlayerPrefs.SetInt("selectedship", CurrentIndex );

	}//previousship
	public void Main(){}
	
}
