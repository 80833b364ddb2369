/*
 * Drives one racing ship, steered either by AI toward perks or by the device accelerometer. Each
 * frame Update refreshes the life bar, applies the shield and nitro timers and pushes the parent
 * forward by SpeedMultiplier, then banks and shifts it sideways from Xinput. On the AI path,
 * GetPerkDestination picks a perk position in one row of RowHolder at a time, and OnTriggerEnter
 * advances CurrentRow when a row is passed. Pickups fill an empty weapon pad, and the Fire button
 * in OnGUI spends the weapon on SelectedPad.
 */
using UnityEngine;

public class AIController : MonoBehaviour {
	public Vector3 DebugString;
	public Transform Gun;
	public int ShipHealth = 100;
	public bool isDriverAI = true;
	public Transform Rocket;
	public Transform Laser;
	public Transform EMP;
	public Transform EMPClones;
	
	public Transform LaserClones;
	public int LaserCounter;
	
	public Transform Pads;
	public Transform SelectedPad;
	public Transform Mine;
	public Transform Shield;
	public string CurrentWeapon;
	public Vector3 DebugVector;
	
	public Transform SpeedWaves;
	public float SpeedMultiplier = 1;
	public float NitroTimer;
	
	//UI
	public Sprite[] LifeBarz = new Sprite[5];
	public Transform LifeBar;
	
	public float ShieldTimer;
	public bool ShieldOn = false;
	public float Velocity;
	public Transform AiShips;
	public float  Xinput;
	public int ShipPosition = 0;
	public Transform EnemyTarget;
	public Vector3 DestinationTarget;
	public float DestinationDistance ;
	public float Xapplicant;
	public Transform RowHolder;
	public Transform NextPerkHolder;
	public int CurrentRow=0;
	public bool isObjectiveSet;
	public void Start() {
	}
	
	public void OnGUI()
	{
		GUI.backgroundColor  =  Color.clear;
		// The ifs below are not chained, so each branch that fires resets WeaponID to 0 and no
		// later branch matches. A laser pad keeps ID 1 until LaserCounter reaches 0, which gives
		// ten shots per pickup.
		if (  GUI.Button(new Rect(Screen.width * 0.8f , Screen.height * 0.7f,70,70),   "Fire"))
		{
			Debug.Log("Clicked the button with text");
			
			WeaponPadScript padScript = SelectedPad.transform.GetComponent<WeaponPadScript>();
			if (padScript.WeaponID == 0)
			{
				return;
			}
			
			if (padScript.WeaponID == 1)
			{
				ShootLaser();
				LaserCounter--;
				if (LaserCounter == 0)
				{
					padScript.WeaponID = 0;
				}
			}
			
			if (padScript.WeaponID == 3)
			{
				ShootMine();
				padScript.WeaponID = 0;
			}
			
			
			if (padScript.WeaponID == 5)
			{
				ShipHealth = 100;
				padScript.WeaponID = 0;
				
			}
			
			if (padScript.WeaponID == 7)
			{
				ShootNitro();
				padScript.WeaponID = 0;
			}
			
			if (padScript.WeaponID == 9)
			{
				ShootRocket();
				padScript.WeaponID = 0;
			}
			
			if (padScript.WeaponID == 11)
			{
				ShootEMP();
				padScript.WeaponID = 0;
			}
			
			if (padScript.WeaponID == 13)
			{
				ShootShield();
				padScript.WeaponID = 0;
			}
		}
	}
	
	
	
	//MAIN FIRE FUNCTIONS
	public void ShootEMP()
	{Transform RocketClone = null;
		
		RocketClone = Instantiate(EMP,transform.position, Quaternion.Euler(90,0,0)) as Transform;
		RocketClone.parent = EMPClones; RocketClone.gameObject.SetActive(true);
	}
	
	public void ShootRocket()
	{
		// MyParent is set on the Rocket template, not on the clone, and the clone spawns at the
		// template's position rather than at Gun; only Target is set on the clone.
		RocketAI missile = Rocket.transform.GetComponent<RocketAI>();
		missile.MyParent = this.transform;
		
		Transform RocketClone = null;
		
		RocketClone = Instantiate(Rocket, Rocket.position, Quaternion.identity) as Transform;
		RocketClone.parent = LaserClones; RocketClone.gameObject.SetActive(true);
		
		RocketAI MissileClone = RocketClone.transform.GetComponent<RocketAI>();
		MissileClone.Target = EnemyTarget;
		RocketClone.transform.rigidbody.useGravity = true;
	}
	public void ShootLaser()
	{
		Transform LaserClone = null;
		
		LaserClone = Instantiate(Laser, Gun.position, Quaternion.identity) as Transform;
		LaserClone.parent = LaserClones; LaserClone.gameObject.SetActive(true);
	}
	
	public void ShootMine()
	{
		Transform MineClone = null;
		
		MineClone = Instantiate(Mine, Gun.position, Quaternion.identity) as Transform;
		MineClone.parent = LaserClones; MineClone.gameObject.SetActive(true);
	}
	
	
	public void ShootNitro()
	{
		NitroTimer = Time.time + 2;
		
		
	}
	
	
	public void ShootShield()
	{
		
		ShieldTimer = Time.time + 5;
		
	}//SHIELD
	public void Update ()
	{
		bool boo = true; 
		SpriteRenderer bgImage = (SpriteRenderer)LifeBar.transform.GetComponent(typeof(SpriteRenderer));
		
		
		// Later ifs overwrite earlier ones, so the last matching band wins: 80 gives sprite 0, 60
		// sprite 1, 40 sprite 2, 10 or exactly 0 sprite 3, and only negative health gives sprite
		// 4.
		if (ShipHealth > 75)
		{
			bgImage.sprite = LifeBarz[0]; 
		}
		
		if (ShipHealth <= 75)
		{
			
			bgImage.sprite = LifeBarz[1]; 
			
		}
		if (ShipHealth <= 50)
		{
			
			bgImage.sprite = LifeBarz[2]; 
			
		}
		if (ShipHealth <= 25)
		{
			
			bgImage.sprite = LifeBarz[3]; 
			
		}
		if (ShipHealth < 0)
		{
			
			bgImage.sprite = LifeBarz[4]; 
			
		} 
		
		
		if (ShieldTimer > Time.time)
		{
			Shield.gameObject.SetActive(true);
			ShieldOn = true;
		}
		else
		{
			ShieldOn = false;
			Shield.gameObject.SetActive(false);
		}
		
		if (NitroTimer > Time.time)
		{ SpeedMultiplier = 5; 
			SpeedWaves.gameObject.SetActive(true);
		}
		
		else
		{
			// yvelocity starts at 0 every frame, so SmoothDamp carries no speed between frames and
			// eases SpeedMultiplier toward 1 from rest each time.
			float smoothtime = 0.1F;
			float yvelocity = 0.0F;
			SpeedMultiplier = Mathf.SmoothDamp(SpeedMultiplier, 1f, ref yvelocity, smoothtime); 
			SpeedWaves.gameObject.SetActive(false);
		}
		
		
		// Forward motion is SpeedMultiplier units per frame and is not scaled by Time.deltaTime,
		// so the ship's speed follows the frame rate.
		transform.parent.Translate(new Vector3(0, 0, SpeedMultiplier));
		
		if (isDriverAI == boo)
		{
			
			if (NextPerkHolder == null)
			{
				
				NextPerkHolder = RowHolder.GetChild(0);
				CurrentRow = 0;
				GetPerkDestination("3");
				isObjectiveSet = true ;
			}
			
			// OnTriggerEnter clears isObjectiveSet after each row, so the next row is targeted by
			// CurrentRow; past the last row the ship keeps its last destination.
			if (isObjectiveSet == false && CurrentRow < RowHolder.childCount)
			{
				NextPerkHolder = RowHolder.GetChild(CurrentRow); 
				
				GetPerkDestination("3");
				isObjectiveSet = true ;}
			
			
			
			if (ShipPosition ==1)
			{
				
				
			}
			
			
			DestinationDistance = Vector3.Distance(DestinationTarget, transform.position);
			
			// There is a dead zone of 1 unit on each side: with target x at 10 and ship x at 12,
			// 11 < 12 gives -0.2, while ship x at 10.5 gives 0.
			if (DestinationTarget.x + 1 < transform.parent.position.x)
			{Xinput = -0.2f; 
			}else if (  DestinationTarget.x - 1 > transform.parent.position.x)
			{Xinput = 0.2f; 
			} else { Xinput = 0;}
			
		}else
		{Xinput = Input.acceleration.x ;}
		
		
		
		
		// Mathf.Lerp clamps t to 0..1, so Xinput 0.2 aims at pitch -6 and roll -24 and shifts the
		// parent 0.4 units this frame.
		if (Xinput > 0)
		{
			Quaternion newRotation = Quaternion.Euler(Mathf.Lerp(0, -30, Xinput), 0, Mathf.Lerp(0, -120,  Xinput));
			transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * 3);
			
			transform.parent.Translate((2 * Xinput), 0, 0);
		}else{
			
			
			
			
			
			// Zero and negative input land here; -2 * -Xinput equals 2 * Xinput, so the shift
			// follows the sign of Xinput, and input 0 eases the ship back to level.
			Quaternion newRotation = Quaternion.Euler(Mathf.Lerp(0, -30, -Xinput), 0, Mathf.Lerp(0, +120, -Xinput));
			transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * 3);
			
			transform.parent.Translate((-2 * -Xinput), 0, 0);
			
			
			
			
		}
		
		
		DebugString.x = Input.acceleration.x ;
		DebugString.y = Input.acceleration.y ;
		DebugString.z = Input.acceleration.z ;
	}
	
	public void GetPerkDestination(string Perk)
	{
		
		UnityScript.Lang.Array DoorArray =  new UnityScript.Lang.Array();
		int DoorCounter = 0;
		
		// Only the first three slots of the row are scanned, and in each slot the name of its
		// first child is compared with Perk.
		for (int i = 0; i < 3; i++)
		{
			if (NextPerkHolder.GetChild(i).GetChild(0).name == Perk)
			{  DoorCounter++;
				DoorArray.Add(NextPerkHolder.GetChild(i).GetChild(0));
			}}
		
		// With no match, DestinationTarget keeps its previous value; with several matches, the int
		// Random.Range excludes its upper bound, so any of them can be chosen.
		if (DoorArray.length == 1)
		{
			Transform perkTransform =  (Transform)DoorArray[0];
			DestinationTarget = perkTransform.transform.position;
		}
		
		if (DoorArray.length > 1)
		{
			
			Transform perkTransform =  (Transform)DoorArray[Random.Range(0,DoorArray.length)];
			DestinationTarget = perkTransform.transform.position;
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if (other.transform.name.Contains("PerkHolder"))
		{  Debug.Log("seting false");
			CurrentRow++;
			isObjectiveSet = false ;}
		
		// A trigger with no parent, such as a checkpoint, is no perk.
		if (other.transform.parent != null && other.transform.parent.name.Contains("sector"))
		{for (int  i = 0; i < 3; i++)
			{
				// Only the first empty pad takes the pickup, and setting i to 10 ends the loop. A
				// non-numeric name parses to 0, so the pad stays empty, and with all three pads
				// full the pickup is dropped.
				WeaponPadScript padScript = Pads.GetChild(i).transform.GetComponent<WeaponPadScript>();
				if (padScript.WeaponID == 0)
				{
					int ID = 0;
					int.TryParse( other.transform.name, out ID);
					if (ID == 1) { LaserCounter = 10; }
					padScript.WeaponID =  ID;
					
					i = 10;
					
				}
				
				
			}
		}
		
	}
	
	public void Main(){}
	
}
