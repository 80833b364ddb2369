/*
 * Runs one racing ship each frame, driven by either the player or an AI. It moves the parent
 * object forward at SpeedMultiplier, steers it sideways from device tilt or toward
 * DestinationTarget, and fires weapons chosen by numeric perk IDs. Perks are picked up in
 * OnTriggerEnter and stored in CurrentPerks for an AI or on weapon pads for the player. OnGUI
 * buttons and the AI logic in Update both send them to the Shoot methods. Ships act on each other
 * through ApplyDamage, EmpEffects and direct writes to another ship's SlowTimer, SpeedMultiplier,
 * ShipPosition and EnemyTarget. Timed effects are stored as absolute Time.time deadlines that
 * Update checks every frame.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ShipController : MonoBehaviour {

	/// <summary>
	/// ShootLaser picks a clip with Random.Range(0,3), whose integer upper bound is exclusive, so
	/// it reads indices 0 to 2 and needs all three filled.
	/// </summary>
	public AudioClip[] LaserSounds = new AudioClip[3];
	public AudioClip RocketSound;
	public AudioClip MineSound;
	public AudioClip EmpSound;
	public AudioClip RepairSound;
	public AudioClip LaserHit;
	public AudioClip ButtonClick;
	public AudioClip PerkHit;

	public Transform RocketCanvas;
	public Vector3 DebugString;

	public Transform Gun;
	public Transform BackGun;
	public float ShipHealth = 100;
	public bool isDriverAI = true;

	public Transform GameEngine;
	public Transform Rocket;
	public Transform TargetMarker;
	public Transform RearCam;
	public Transform Laser;
	public Transform EMP;
	public Transform EMPClones;
	public Transform LaserClones;
	/// <summary>
	/// Shots left for a laser perk. A laser pickup sets it to 10, and each shot from OnGUI or from
	/// the AI laser loop in Update takes one off.
	/// </summary>
	public int LaserCounter;
	public Transform Pads;
	public Transform SelectedPad;
	public Transform Mine;
	public Transform Shield;

	/// <summary>
	/// The AI's wanted perk IDs in order of preference. Update points this at one of the arrays
	/// below, or at a new three-element array, depending on health and race position.
	/// </summary>
	public int [] PriorityPerks = new int[3];
	/// <summary>
	/// AI inventory of three slots. 0 means empty; other values are the perk IDs that
	/// ShootSelectedPerk handles.
	/// </summary>
	public int [] CurrentPerks = new int[3];
	public int [] LastPriorityPerks = new int[3];
	public int [] firstPriorityPerks = new int[3];
	public int [] LifePriorityPerks = new int[3];
	public int [] DefencePriorityPerks = new int[3];
	/// <summary>
	/// When the AI is in mid-pack, Update builds its priorities from indices 0 and 1 plus index 2
	/// or 3 chosen at random.
	/// </summary>
	public int [] AllPerks = new int[7];
	

	public Transform PosText;
	public Transform ScoreText;
	public Transform TimeText;
	public string CurrentWeapon;

	public Vector3 DebugVector;
	public Transform SpeedWaves;
	public float SpeedMultiplier = 1;
	/// <summary>
	/// Time.time deadline while nitro holds SpeedMultiplier at 6.
	/// </summary>
	public float NitroTimer;

	public Sprite [] LifeBarz = new Sprite [5];

	public Transform LifeBar;
	public Transform AILifeBar;
	public Transform RepairSystem;
	/// <summary>
	/// Once Time.time passes this deadline, Update hides RepairSystem. Health itself is restored at
	/// once when a repair is used.
	/// </summary>
	public float RepairTimer;
	/// <summary>
	/// ShieldOn is set true in Update only while Time.time is still before this deadline.
	/// </summary>
	public float ShieldTimer;
	public bool ShieldOn;

	public float Velocity;
	public Transform AiShips;
	/// <summary>
	/// Sideways steering value. In the final block of Update it becomes a lateral move of 3 *
	/// Xinput per frame plus a banking roll.
	/// </summary>
	public float Xinput;
	/// <summary>
	/// Race place counted from 1. Update swaps this value with the ship directly ahead when that
	/// ship is farther from the end.
	/// </summary>
	public int ShipPosition;

	public Transform EnemyTarget;
	public bool isTargetShip;
	public Transform FrontTarget;
	public Transform BackTarget;

	public bool TargetAcquired;
	/// <summary>
	/// World point the AI steers toward along x. It is set either from a perk pickup's position or
	/// from an enemy ship's position.
	/// </summary>
	public Vector3 DestinationTarget;
	public float DestinationDistance;
	public float Xapplicant;
	public Transform RowHolder;
	public Transform NextPerkHolder;
	/// <summary>
	/// Index into RowHolder's children for the next perk row. OnTriggerEnter on a sector object
	/// moves it up by one.
	/// </summary>
	public int CurrentRow;

	/// <summary>
	/// While true, the AI keeps its current perk choice and destination. It is cleared when
	/// ScriptRepeatTimer passes or a sector is entered.
	/// </summary>
	public bool isObjectiveSet;


	public Texture [] ShipIcon = new Texture [2];
	public bool isPerkFull;
	/// <summary>
	/// SelectedPerk is the perk ID the AI plans to use; SelectedPerkArray is the CurrentPerks slot
	/// it came from, which gets cleared after use.
	/// </summary>
	public int SelectedPerk;
	public int SelectedPerkArray;
	public bool LaserActive;
	/// <summary>
	/// Distance to a point placed far beyond the end. Adjacent ships compare it to detect an
	/// overtake.
	/// </summary>
	public float EndDistance;

	public bool isTarget;
	public bool InComingAlert;
	public int RocketDistance;
	/// <summary>
	/// Update shows RocketDistance on the player's HUD; an AI defends itself once the distance is
	/// below 100 and stops this rocket with an EMP.
	/// </summary>
	public Transform IncomingRocket;
	public float ScriptRepeatTimer;
	public float SlowTimer;

	public Transform MainCamera;
	public Texture CamTex;
	/// <summary>
	/// While true, the rear-view toggle keeps the camera turned backward and Update stops setting
	/// the camera angle from steering.
	/// </summary>
	public bool CamOveride;
	public Texture fire1;
	public Texture fire2;
	/// <summary>
	/// Direction flag passed to AI shots. Firing a rocket or mine backward sets it back to true.
	/// </summary>
	public bool AIShootFront = true;

	public float RaceDistance;
	public float DistanceTravelled;
	public Vector3 StartingPoint;
	public bool isGamePaused;
	public Transform MainPlayer;
	/// <summary>
	/// Number of EMP colour flashes done. Update flashes eight times, 0.1 s apart, then restores
	/// the materials.
	/// </summary>
	public int EmpEffectCounter;
	public float EmpEffectTimer;
	public bool EmpEnabled;

	private float hsmoothTime = 1.5F;
	/// <summary>
	/// SmoothDamp velocity for the player's life bar, carried between frames by ref.
	/// </summary>
	private	float hvelocity = 5.0F;
	public	float WantedLifePosition;

	public Transform LifeBarCanvas;
	public string GameMode;
	public int Score;
	public float MyTime;
	public float CameraNitroTimer;
	public float LaserTimer;
	public bool HealthShouts;
	public float WantedLife;
	public float timePassed;
	public float stageTime;
	public bool Alerted;
	/// <summary>
	/// Ensures WreckShip is called only once after health drops below 1.
	/// </summary>
	public bool TellToWreck;
	public string TimeString;

	/// <summary>
	/// Records the stage start time, sets cruising speed 4 and fills fixed AI priority lists. It
	/// shows the AI life bar or, for the player, hooks up the camera, rear camera and speed
	/// particles. It then copies race length and start point from GameEngine so OnGUI can draw
	/// progress icons.
	/// </summary>
	void Start() {	
	stageTime = Time.time;	
   // 4 is also the speed that nitro expiry and slowdown recovery ease back to in Update.
   SpeedMultiplier = 4;

	LastPriorityPerks[0] = 7;
	LastPriorityPerks[1] = 9;
	LastPriorityPerks[2] = 1;

	firstPriorityPerks[0] = 3;
	firstPriorityPerks[1] = 13;
	firstPriorityPerks[2] = 1;

	LifePriorityPerks[0] = 5;
	LifePriorityPerks[1] = 13;
	LifePriorityPerks[2] = 11;

	DefencePriorityPerks[0] = 5;


	if (isDriverAI==true) {
			AILifeBar.gameObject.SetActive(true);
	}

	if (isDriverAI==false) {
			AILifeBar.gameObject.SetActive(false);
		transform.FindChild("SpeedParticles").gameObject.SetActive(true);
		// Only the player ship becomes the camera's target. The camera nudges in ApplyDamage check
		// my1.target == transform, so they act only on the followed ship.
		SmoothFollow my1 = MainCamera.GetComponent <SmoothFollow>();
		my1.target = transform;
		RearCam.gameObject.SetActive(true);
	}

		GameEngine my2 = GameEngine.GetComponent <GameEngine>();
		RaceDistance = my2.RaceDistance;
		StartingPoint = my2.StartingPoint;
	}

	/// <summary>
	/// Resets the flash counter and schedules the first flash 0.1 s from now. Update then swaps
	/// this ship's materials to an electric shader and alternates two colours before restoring
	/// them.
	/// </summary>
	public void EmpEffects() {

		EmpEffectCounter = 0;
		EmpEffectTimer = Time.time+.1f;
		EmpEnabled = true;
					
	}
	/// <summary>
	/// Amount is both the health loss and the hit type. After any AI counter-fire, health drops by
	/// Amount unless ShieldOn is set, and a per-amount reaction follows. Amounts 2 or 3 cut speed
	/// by 0.1 for 0.5 s; 20 and 15 drop speed to 1 for 2 s and 1.5 s; 17, sent by ShootEMP, shifts
	/// the followed camera.
	/// </summary>
	public void ApplyDamage(int Amount) {

	// Amounts 2 and 3 are laser hits; an AI ship reacts by spending a shield and then
	// firing back before damage is applied. A rocket or mine slot is cleared; a laser slot only on
	// amount 2, amount 3 keeps it.
	if (Amount==2 || Amount ==3) {
	if (isDriverAI ==true) {

	// Uses the first shield perk found; setting i to 5 ends the loop. ShootShield only sets
	// ShieldTimer, and ShieldOn changes in the next Update, so the check below still lets this hit
	// through.
	int i=0;
	for(; i<3; i++) {
	if(CurrentPerks[i]==13) { //Shield Perk Check
	ShootSelectedPerk(13,true); //Shootselectedperk 13=shield
		CurrentPerks[i]=0;
							  i=5;
							}
								}

	// Laser only sets LaserActive, and Update then fires timed shots over later frames; rocket and
	// mine fire at once. The continue statements let a slot trigger just one response.
	i=0;
	for(; i <3; i +=10) {
	if(CurrentPerks[i]==1) {  //Laser Perk Check
	ShootSelectedPerk(1,false);
		if(Amount ==2) {
		CurrentPerks[i]=0;
						}
							continue;
						 }
	if(CurrentPerks[i]==9) { //rocket perk check
	ShootSelectedPerk(9,true);
		CurrentPerks[i]=0;
							continue;
						 }
	if(CurrentPerks[i]==3) {  //mine perk check
	ShootSelectedPerk(3,true);
		CurrentPerks[i]=0;
							continue;
						 }
						}
					}	
				}

		if (ShieldOn==false) {
		  ShipHealth -= Amount;

		SmoothFollow my1 = MainCamera.GetComponent <SmoothFollow>();

		if (Amount==2 || Amount==3) {  //rocket/mine
		SlowTimer = Time.time + .5f;
		// The reduction stacks. Three quick hits from 4 leave 3.7 until SlowTimer passes and
		// Update eases speed back toward 4.
		SpeedMultiplier -= .1f;

		if(my1.target==transform) {
		Vector3 temp = MainCamera.position;
				temp.y = 2;
			MainCamera.position = temp;
						}	

	if (isDriverAI ==false) {
		   		 EMPClones.audio.clip = LaserHit;
            	 EMPClones.audio.Play();
	}
		  
		} 

		else if (Amount==20) {

 		if(my1.target==transform) {
		Vector3 temp = MainCamera.position;
				temp.y = 5;
			MainCamera.position = temp;
						}	
		// Speed drops to 1 and recovery starts only after two seconds.
		SlowTimer = Time.time + 2;		
		SpeedMultiplier = 1;

		if (isDriverAI ==false){
		   		 EMPClones.audio.clip = LaserHit;
            	 EMPClones.audio.Play();
						}
										}			else if (Amount== 15 ) {//mine
 		if(my1.target==transform) {
		Vector3 temp = MainCamera.position;
				temp.y = 3;
			MainCamera.position = temp;
								}

		SlowTimer = Time.time + 1.5f;		
		SpeedMultiplier = 1;

		if (isDriverAI==false) {
		   		 EMPClones.audio.clip = LaserHit;
            	 EMPClones.audio.Play();
							}
							}															
		else if (Amount == 17) {
		if(my1.target==transform) {
		// Shifts the followed camera 2 units on x and then sets its height to 3, as two separate
		// position writes.
		float values = MainCamera.position.x +2;
		Vector3 temp = MainCamera.position;
				temp.x = values;
			MainCamera.position = temp;

		int values1 = 3;
		Vector3 temp1 = MainCamera.position;
				temp1.y = values1;
			MainCamera.position = temp1;								}
			}
		}
	}



	
	/// <summary>
	/// For every ship, draws a progress icon at x = Screen.width * distance / RaceDistance. For
	/// example, 250 of 1000 units on a 1280-pixel-wide screen places it at 320. For the player it
	/// also draws FPS, the rear-view toggle and two fire buttons.
	/// </summary>
	void  OnGUI () {

		
	float distance = Vector3.Distance(transform.parent.position, StartingPoint);		
		if (isDriverAI ==true) {
		GUI.Label(new Rect(Screen.width*(distance/RaceDistance),Screen.height*.18f,Screen.width*.04f,Screen.width*.04f), ShipIcon[1]);
		}
		
		else if(isDriverAI ==false) {
			GUI.backgroundColor = Color.clear; 			
		GUI.Label(new Rect(Screen.width*(distance/RaceDistance),Screen.height*.18f,Screen.width*.047f,Screen.width*.047f), ShipIcon[0]);

	  // Average frame rate since the game started, not the rate of the current frame.
	  int fps = (int) (Time.renderedFrameCount / Time.time);
	    GUI.Label(new Rect(Screen.width*.01f,Screen.height*.95f, 70, 70), "FPS "+fps); 

			// The first press turns the wanted camera angle 180 degrees from the ship's heading
			// with fast damping. The next press clears CamOveride, and Update resumes
			// steering-based angles.
			if(GUI.Button(new Rect(Screen.width*.05f,Screen.height*.4f,Screen.width*.15f,Screen.width*.15f), CamTex)) {
			SmoothFollow mine = MainCamera.GetComponent <SmoothFollow>();
				if(CamOveride==false) {
				CamOveride=true;
				mine.rotationDamping = 10;
				mine.wantedRotationAngle = (int) (transform.parent.eulerAngles.y + 180);
				}
				else
				CamOveride = false;

			}

		// fire2 shoots backward and fire1 forward. Both act on the selected pad's WeaponID and
		// reset it to 0, except a laser, which stays until LaserCounter reaches 0.
		if (GUI.Button(new Rect(Screen.width*.8f,Screen.height*.7f,Screen.width*.15f,Screen.width*.15f),fire2)) {
			WeaponPadScript spad = SelectedPad.transform.GetComponent <WeaponPadScript>();
			if (spad.WeaponID == 0) {}

			else if (spad.WeaponID == 1) {
		    ShootLaser(false);
			LaserCounter--;
			if(LaserCounter <=0)
			spad.WeaponID=0;
							}
		else if (spad.WeaponID == 3) {
			ShootMine(false);
			spad.WeaponID = 0;
							}
		else if (spad.WeaponID == 5) {
			// Health is restored in full at once; RepairTimer only sets how long the repair visual
			// stays, 3 s here against 1.5 s on fire1.
			ShipHealth = 100;
			spad.WeaponID = 0;
			RepairTimer = (Time.time + 3);
			RepairSystem.gameObject.SetActive(true);

		}
		else if(spad.WeaponID == 7) {
			ShootNitro();

			spad.WeaponID = 0;
						}
		else if(spad.WeaponID == 9) {
		ShootRocket(false);

			spad.WeaponID = 0;
						}
		else if(spad.WeaponID == 11) {
		ShootEMP();
		spad.WeaponID=0;
						}
		else if (spad.WeaponID == 13) {
		ShootShield();
		spad.WeaponID = 0;
						}
						}



		if (GUI.Button(new Rect(Screen.width*.8f,Screen.height*.5f,Screen.width*.15f,Screen.width*.15f),fire1)) {
			WeaponPadScript pad = SelectedPad.transform.GetComponent <WeaponPadScript>();
			if (pad.WeaponID == 0) {}
			
			else if (pad.WeaponID == 1) {
		    ShootLaser(true);
			LaserCounter--;
			if(LaserCounter <=0)
			pad.WeaponID=0;
							}
			else if (pad.WeaponID == 3) {
			ShootMine(true);
			pad.WeaponID = 0;
							}
			else if (pad.WeaponID == 5) {
				ShipHealth = 100;
				pad.WeaponID = 0;
				RepairTimer = (Time.time + 1.5f);
				RepairSystem.gameObject.SetActive(true);
			}
			else if(pad.WeaponID == 7) {
			ShootNitro();
			pad.WeaponID = 0;
							}
			else if(pad.WeaponID == 9) {
			ShootRocket(true);
			pad.WeaponID = 0;
							}
			else if(pad.WeaponID == 11) {
			ShootEMP();
			pad.WeaponID=0;
							}	
			else if (pad.WeaponID == 13) {
			ShootShield();
			pad.WeaponID = 0;
							}					
						}
					}//end if isdriverai==false
	}


	/// <summary>
	/// Uses a perk by ID for the AI and stores ShootFront in AIShootFront for the laser shots fired
	/// later in Update. Laser only sets LaserActive; other known IDs fire at once and clear
	/// SelectedPerk. Unknown IDs and 0 do nothing. Clearing the CurrentPerks slot is left to the
	/// caller.
	/// </summary>
	public void ShootSelectedPerk(int Perk,bool ShootFront) {
	AIShootFront = ShootFront;
	if (Perk ==0) {//empty

								}	
	else if (Perk ==1) {//laser
	LaserActive = true;
								
	}

	else if (Perk ==3) { //mine
	ShootMine (ShootFront);
		SelectedPerk=0;
							}
		else if (Perk ==5) { //Repair
			ShipHealth= 100;
		SelectedPerk=0;
		RepairTimer = (Time.time + 3);
		RepairSystem.gameObject.SetActive(true);
			

							}
		else if (Perk ==7) { //Nitro
			ShootNitro();
										SelectedPerk=0;
							}
	else if (Perk ==9) { //Laser Rocket
	ShootRocket (ShootFront);

		SelectedPerk=0;
							}
	else if (Perk ==11) { //EMP
	ShootEMP();
		SelectedPerk=0;
							}
	else if (Perk ==13) { //Shield
	ShootShield();
	SelectedPerk=0;
							}

			
	}


	/// <summary>
	/// A rocket flagged as incoming within 100 units has its movement stopped. The method plays the
	/// sound, spawns the EMP visual under EMPClones and hits each other ship in AiShips within 40
	/// units whose shield is off.
	/// </summary>
	public void ShootEMP() {

	if(InComingAlert==true && RocketDistance <100) {
	RocketAI rocketai = IncomingRocket.GetComponent <RocketAI>();
		rocketai.MovingAllowed = false;
							}
		transform.parent.audio.clip = EmpSound;
        transform.parent.audio.Play();
		

		Transform firstCloneEMP = null;

		firstCloneEMP = Instantiate(EMP, transform.position, Quaternion.Euler(90,0,0)) as Transform;
		firstCloneEMP.parent= EMPClones;
		firstCloneEMP.gameObject.SetActive(true);

		int MyAiCount = AiShips.childCount;
		for (int i = 0; i < MyAiCount; i++) {
					// Each child of AiShips is a ship whose first child holds its ShipController.
					// The comparison with transform.parent skips this ship.
					if(Vector3.Distance(transform.parent.position, AiShips.GetChild(i).transform.position) < 40 && AiShips.GetChild(i) != transform.parent) {
					ShipController myship = AiShips.GetChild(i).GetChild(0).GetComponent <ShipController>();

						if(myship.ShieldOn==false) {
							// ApplyDamage(17) removes 17 health. Speed is then forced to 2.5 for 2
							// s, the flash starts, and GameEngine is told of the hit.
							myship.ApplyDamage(17);
							myship.EmpEffects();
							myship.SlowTimer = Time.time + 2;
							myship.SpeedMultiplier = 2.5f;
							GameEngine go = GameEngine.GetComponent <GameEngine>();
							go.ReportHit("emp",transform,AiShips.GetChild(i).GetChild(0));				
					}
				}
			}
		
	
	}

	/// <summary>
	/// A front rocket spawns 5 units ahead of Gun on z and targets EnemyTarget. A back rocket
	/// spawns 2 units behind BackGun with no target and ShootFront false. MyParent and Target are
	/// first written on the Rocket prefab itself, so clones carry them.
	/// </summary>
	public void ShootRocket(bool ShootFront) {
			transform.parent.audio.clip = RocketSound;
        	transform.parent.audio.Play();

		RocketAI my = Rocket.transform.GetComponent <RocketAI>();
		my.MyParent= transform;
		my.Target = EnemyTarget;
		

		var firstCloneRocket = null as Transform;

	if(ShootFront==true) {
		Vector3 Gunz = Gun.transform.position;
		Gunz.z +=5;
					 firstCloneRocket = Instantiate(Rocket, Gunz, Quaternion.identity) as Transform;
		
		RocketAI  my1 = firstCloneRocket.transform.GetComponent <RocketAI>();
		my1.Target = EnemyTarget;
		my1.MyOwner = transform;
						}

	else {
	Vector3 Gunz = BackGun.position;
		Gunz.z -=2;
		// Quaternion.Inverse of identity is identity, so back rockets spawn with the same rotation
		// as front ones.
		firstCloneRocket = Instantiate(Rocket, Gunz, Quaternion.Inverse(Quaternion.identity)) as Transform;
		 
		RocketAI  my1 = firstCloneRocket.transform.GetComponent <RocketAI>();
		my1.Target = null;
		my1.ShootFront = false;
		my1.MyOwner = transform;
		AIShootFront = true;
		
			}
			
		firstCloneRocket.parent = LaserClones;
		firstCloneRocket.gameObject.SetActive(true);
	}

///*/*	LASER ZONE	*\*///

	public void ShootLaser(bool ShootFront) {

		// Random.Range with integer bounds returns 0, 1 or 2.
		transform.parent.audio.clip = LaserSounds[Random.Range(0,3)];
        transform.parent.audio.Play();

		Transform firstClone = null;
		

		if(ShootFront ==true) {
		// Lasers spawn at the gun's x and z with y forced to 0. Back shots get MoveDirectionz -4,
		// and every shot records this ship as MyOwner.
		Vector3 Gunz = new Vector3(Gun.position.x, 0, Gun.position.z);
					 firstClone = Instantiate(Laser, Gunz, Quaternion.identity) as Transform;
					}

			else {

			Vector3 Gunz = new Vector3(BackGun.position.x, 0, BackGun.position.z);

				firstClone = Instantiate(Laser, Gunz, Quaternion.identity) as Transform;
		 		 LaserScript  my = firstClone.transform.GetComponent <LaserScript>();
	     		 my.MoveDirectionz = -4;
				}
		LaserScript my1 = firstClone.transform.GetComponent <LaserScript>();
		my1.MyOwner = transform;

		firstClone.parent = LaserClones;
		firstClone.gameObject.SetActive(true);
	
			  }


	/// <summary>
	/// A front mine spawns 20 units ahead of Gun on z. A back mine spawns 3 units behind BackGun,
	/// gets ShootFront false and resets AIShootFront.
	/// </summary>
	public void ShootMine(bool ShootFront) {

		transform.parent.audio.clip = MineSound;
        transform.parent.audio.Play();

		Transform firstMineClone = null;
		Vector3 mynewposition = Gun.position;
			if(ShootFront ==true) 
			mynewposition.z +=20; 
			
			else {
			mynewposition = BackGun.transform.position;
			mynewposition.z-=3;
				}
				firstMineClone = Instantiate(Mine,mynewposition , Quaternion.identity) as Transform;	
														 

		MineController mycont = firstMineClone.transform.GetComponent <MineController>();
									if(ShootFront ==false)  {
											mycont.ShootFront = false;
											AIShootFront = true;
											}


		mycont.MyOwner = transform;
		firstMineClone.parent = LaserClones;
		firstMineClone.gameObject.SetActive(true);
										
										}


	/// <summary>
	/// Nitro lasts 2 s. The player also gets CameraNitroTimer for 3 s, during which Update widens
	/// the camera's field of view toward 70.
	/// </summary>
	public void ShootNitro() {
	if (isDriverAI==false)
	CameraNitroTimer = Time.time + 3;
		
		NitroTimer = Time.time + 2;
	}

	/// <summary>
	/// The shield lasts 7 s; Update shows it and sets ShieldOn from this deadline.
	/// </summary>
	public void ShootShield() {

		ShieldTimer = Time.time + 7;
	}



	 /// <summary>
	 /// Formats whole seconds as text. For example, 45 gives "00:45", 125 gives "02:05" and 3725
	 /// gives "1:02:05", with hours not padded.
	 /// </summary>
	 public string ReturnStringTime(int myTime)
    {

        int Seconds = myTime;
        int mins;
        int secs;
        string myString = null;
        string myString1 = null;

        if (Seconds < 60)
        {

            secs = Seconds % 60;
            myString1 = secs.ToString();
            if (secs < 10)
                myString1 = "0" + secs;
            myString = "00:" + myString1;
        }

        // For 3600 seconds and up, this block runs first and the hours block below then overwrites
        // its result.
        if (Seconds > 59)
        {

            mins = Seconds / 60;
            secs = Seconds % 60;
            myString = mins.ToString();
			
            myString1 = secs.ToString();
            if (mins < 10)
                myString = "0" + mins;
            if (secs < 10)
                myString1 = "0" + secs;
            myString = myString + ":" + myString1;
        }


        if (Seconds > 3599)
        {
            int hours;
            hours = (Seconds) / 3600; //60 seconds in minute, 3600 seconds in hour
            // Minutes left after whole hours. For 3725, 62 - 60 gives 2.
            mins = Seconds / 60 - (60 * hours);
            secs = Seconds % 60;
            myString = mins.ToString();
            myString1 = secs.ToString();
            if (mins < 10)
                myString = "0" + mins;
            if (secs < 10)
                myString1 = "0" + secs;
            myString = hours + ":" + myString + ":" + myString1;
        }
        
        return myString;
    }



		
	/// <summary>
	/// Each frame it checks for a wreck and sets engine pitch, the rocket warning, the HUD and EMP
	/// flashes. It then handles AI catch-up and rocket defence, forward motion, overtakes, AI laser
	/// bursts, the life bar sprite, and shield, nitro and slow timers. It finishes with AI perk
	/// planning and steering or player tilt steering, then lateral movement and banking.
	/// </summary>
	public void Update () {
	if(ShipHealth < 1 && TellToWreck==false) {
		ShipWrecker myship = transform.parent.GetComponent <ShipWrecker>();
		myship.WreckShip(isDriverAI);
		TellToWreck=true;
											   }

	// Pitch follows speed: 1 gives 0.75, 4 gives 1.5 and 6 gives 2.0.
	this.audio.pitch = .5f+ ((SpeedMultiplier/6)*1.5f);

	if (InComingAlert==true && isDriverAI==false) {
	RocketCanvas.gameObject.SetActive(true);
	Text mynewdistancething = RocketCanvas.GetChild(0).GetComponent <Text>();
	mynewdistancething.text = RocketDistance.ToString();
		// Alerted keeps the alarm on the third pad from restarting every frame while the warning
		// lasts.
		if(Alerted==false){
	Pads.GetChild(2).audio.Play();
	Alerted=true;
						  }
	}

	else if (InComingAlert==false && isDriverAI==false)	{
	RocketCanvas.gameObject.SetActive(false);
			Pads.GetChild(2).audio.Stop();
			Alerted=false;
		}

		timePassed = Time.time-stageTime;
	if (isDriverAI==false) {
		Text mytime = TimeText.GetComponent <Text>();
		mytime.text = "TIME: " + ReturnStringTime((int) timePassed); 

		Text myposition = PosText.GetComponent <Text>();
		myposition.text = "POS " + ShipPosition + " / " +AiShips.childCount;

	// Maps health onto a bar x range of -204 to -50. For example, 100 gives -50, 50 gives -127 and
	// 0 gives -204.
	WantedLife = (ShipHealth/100) * 154;

	WantedLife= -204 + WantedLife;

	WantedLifePosition = Mathf.SmoothDamp (LifeBarCanvas.GetChild(1).localPosition.x, WantedLife, ref hvelocity, hsmoothTime);
	LifeBarCanvas.GetChild(1).localPosition = new Vector3(WantedLifePosition,LifeBarCanvas.GetChild(1).localPosition.y,LifeBarCanvas.GetChild(1).localPosition.z);

	 Image health1 = LifeBarCanvas.GetChild (1).GetComponent <Image>();
	if (ShipHealth < 10) 
	health1.color =Color.red;
	else 
	health1.color = Color.white;
	}



		if (RepairTimer <Time.time)
		RepairSystem.gameObject.SetActive(false);

	Shader standard = Shader.Find("Diffuse");
	var elektro = Shader.Find("Custom/Electric");
	Color wanted = new Color(.2f,0,.4f,1f);
	Color wanted1 = new Color(.2f,0,1.4f,1f);

	// Flashes at most once per 0.1 s. The first flash switches the Diffuse materials to the
	// electric shader with the first colour, and later flashes toggle between the two colours. The
	// eighth restores Diffuse and white, and the counter then stays at 8 until EmpEffects resets
	// it.
	if(EmpEffectTimer <Time.time){
	if(EmpEffectCounter < 8){

						if(EmpEnabled == true) {
	if(renderer.material.shader == standard)  {
	  for(int i=0; i< renderer.materials.Length; i++){
           renderer.materials[i].shader = elektro;  
           renderer.materials[i].color = wanted;
        }
	}
	else {
		if(renderer.materials[0].color == wanted) {
		   for(int i=0; i< renderer.materials.Length; i++){
	           renderer.materials[i].color = wanted1;  
        }
		}
		else {
		for(int i=0; i< renderer.materials.Length; i++){
	           renderer.materials[i].color = wanted;  
        }
		}
	}
			EmpEffectCounter++;
			EmpEffectTimer = Time.time+.1f;

				if(EmpEffectCounter >=8 ) {
			  for(int i=0; i< renderer.materials.Length; i++){
		           renderer.materials[i].shader = standard; 
		           renderer.materials[i].color = Color.white; 
        }
					
					}
								}
							}
							}

		if(isDriverAI==true) {
		GameEngine engine = GameEngine.GetComponent <GameEngine>();

		// MainPlayer becomes GameEngine's current player ship unless that is this ship; any
		// exception is ignored.
		try {
		if(engine.CurrentPlayerShip != this.transform.parent)
		MainPlayer = engine.CurrentPlayerShip;
		}
		catch(System.Exception) {
		
							}
		
		// An AI more than 500 units from the player and behind it on z calls ShootNitro every
		// frame. This keeps pushing NitroTimer forward, so the ship holds speed 6 while the gap
		// lasts.
		if(Vector3.Distance(transform.parent.position, MainPlayer.position) > 500)
		if(this.transform.parent.position.z < MainPlayer.position.z)
		ShootNitro();
			}


		if(isDriverAI==true) {

// An AI uses a shield first. If ShieldOn is still false, it uses an EMP slot and stops the rocket.
if(InComingAlert==true && RocketDistance <100) {
	for(int i=0; i<3; i++) {
	if(CurrentPerks[i]==13) { //Shield Perk Check
	ShootSelectedPerk(13,true);
		CurrentPerks[i]=0;
		i=5;
							}
							}
		   if(ShieldOn ==false && RocketDistance <100) {
		   		int i=0;
				for(; i <3; i++) {
		   		if(CurrentPerks[i]==11) {  //EMP Perk Check

			   		ShootSelectedPerk(11,true);		 
			   		CurrentPerks[i]=0;
								RocketAI rocketai = IncomingRocket.GetComponent <RocketAI>();
								rocketai.MovingAllowed = false;
			   		i=5;
											}
										}
				// i is 3 only when the EMP loop ran to the end without a match, because a match
				// sets i to 5. In that case a mine is dropped behind instead.
				if(i ==3) {
					for(int u=0; u<3; u++) {
						if(CurrentPerks[u]==3) {  //mine Perk Check
							ShootSelectedPerk(3,false);
							CurrentPerks[u]=0;
							u=5;
											}
										}
									}	
								}
					}
				}


		// For the player, the marker child of the ship ahead is shown only while the selected pad
		// holds a rocket (ID 9).
		if(EnemyTarget !=null && isDriverAI==false) {
			if(EnemyTarget.position.z > this.transform.position.z) {
		WeaponPadScript spad = SelectedPad.transform.GetComponent <WeaponPadScript>();
			if (spad.WeaponID == 9) {
				EnemyTarget.GetChild(1).gameObject.SetActive(true);
									}
			else 
		EnemyTarget.GetChild(1).gameObject.SetActive(false);

		}
		}




		// Scaling by 60 makes SpeedMultiplier units per 1/60 s. At 4 the ship covers about 240
		// units per second.
		this.transform.parent.Translate(Vector3.forward * SpeedMultiplier * Time.smoothDeltaTime * 60, Space.Self);
	

				if(ScriptRepeatTimer < Time.time) 	
				isObjectiveSet = false;

		GameEngine GameEngine1 = GameEngine.GetComponent <GameEngine>();
		// Moving the end point 100000 further on z makes this distance act as a progress measure:
		// a smaller value means farther along.
		Vector3 EndPoint = new Vector3(GameEngine1.EndPoint.x, GameEngine1.EndPoint.y, GameEngine1.EndPoint.z + 100000);
		EndDistance = Vector3.Distance(transform.parent.position, EndPoint);

		// A ship whose place is one lower than this one is directly ahead and becomes EnemyTarget.
		// One whose place is one higher is directly behind and becomes BackTarget.
		for (int i = 0; i < AiShips.childCount; i++)
		{	
		ShipController myShipbutt = AiShips.GetChild(i).GetChild(0).GetComponent <ShipController>();
		if(myShipbutt.ShipPosition+1 == ShipPosition)
		EnemyTarget =	AiShips.GetChild(i);

		if(myShipbutt.ShipPosition-1 == ShipPosition) {
		BackTarget =	AiShips.GetChild(i);

			if(isDriverAI==true && BackTarget != GameEngine1.CurrentPlayerShip)	
			TargetMarker.gameObject.SetActive(false);

							}
		
							
		// Overtake: the ship ahead is farther from the end, so this ship takes its target and its
		// place, and the passed ship targets this one. For example, this ship at 3 and the other
		// at 2 end with the other at 3 and this one at 2.
		if(myShipbutt.ShipPosition+1 == ShipPosition && myShipbutt.EndDistance > EndDistance) {
			try {
			EnemyTarget = myShipbutt.EnemyTarget;
				}	
			catch (System.Exception) {
			Debug.Log("guy had no target enemy");
									}	
									
			myShipbutt.EnemyTarget = transform.parent;
			myShipbutt.ShipPosition = ShipPosition;
			ShipPosition = myShipbutt.ShipPosition-1;

			if(TargetMarker.gameObject.active==true)
			TargetMarker.gameObject.SetActive(false); 										 
																				}
																												}
		// Lasers re-aim with SetEnemyPosition, then fire at random intervals of 0.1 to 0.5 s, each
		// shot taking one off LaserCounter.
		if(LaserActive ==true) {
		if(LaserTimer <Time.time) {	
	   	SetEnemyPosition(SelectedPerk);	
            LaserTimer = Time.time + Random.Range(0.1f,.5f);
	        ShootLaser (AIShootFront);
	        LaserCounter --;
								}
								}
			
			// The burst ends once the counter is below 0, so a counter of 10 gives 11 shots before
			// the slot is cleared.
			if(LaserCounter <0 && LaserActive ==true) {
			LaserActive = false;
			CurrentPerks[SelectedPerkArray]=0;
		SelectedPerk = 0;
		AIShootFront=true;
										}

		SpriteRenderer   sr = (SpriteRenderer)LifeBar.transform.GetComponent(typeof(SpriteRenderer)); 
		
		if(isDriverAI ==true)
		 sr = (SpriteRenderer)AILifeBar.transform.GetComponent(typeof(SpriteRenderer)); 
	
	// The checks run in order and the last match wins. For example, 30 lands on LifeBarz[2], and
	// exactly 0 lands on [3]; only values below 0 reach [4].
	if(ShipHealth >75) 
	sr.sprite=	LifeBarz[0];
		if(ShipHealth <=75)
		sr.sprite=	LifeBarz[1];
	if(ShipHealth <=50) 
		sr.sprite=	LifeBarz[2];
	
		if(ShipHealth <=25) 
		sr.sprite=	LifeBarz[3];
		 
		if(ShipHealth <0) 
		sr.sprite=	LifeBarz[4];

		if(ShieldTimer > Time.time) {
		Shield.gameObject.SetActive(true);
		ShieldOn = true;
										}	
										
										else {
					 ShieldOn = false;
					 Shield.gameObject.SetActive(false);
										}	
						
	// After nitro ends, SmoothDamp eases speed toward 4 with a fresh zero velocity each frame. At
	// exactly NitroTimer neither branch runs.
	if (NitroTimer > Time.time) {
	SpeedMultiplier = 6; 
	SpeedWaves.gameObject.SetActive(true);
	
		}
		   		else if (NitroTimer < Time.time) {
		   			float smooth=.5f;
		   			float dummy=0;
		   			float camDummy=0;
		   					 SpeedMultiplier = Mathf.SmoothDamp (SpeedMultiplier,4f, ref dummy, smooth); 

			SpeedWaves.gameObject.SetActive(false);
						           if(isDriverAI==false)
						               MainCamera.camera.fieldOfView = Mathf.SmoothDamp (MainCamera.camera.fieldOfView,60, ref camDummy, smooth); 

														}

						if (CameraNitroTimer > Time.time) {
						   			float mysmooth=.2f;
			   					float mydummy=0;

						           MainCamera.camera.fieldOfView = Mathf.SmoothDamp (MainCamera.camera.fieldOfView,70, ref mydummy, mysmooth);

						}


		   	// Runs in the same frame as the nitro easing above, so recovery from a slowdown toward
		   	// 4 is applied twice.
		   	if (SlowTimer < Time.time) {
		   			float smooth=.5f;
		   			float dummy=0;
		   					 SpeedMultiplier = Mathf.SmoothDamp (SpeedMultiplier,4f, ref dummy, smooth); 

								
								}

		
		// Below 25 health an AI uses every repair kit it holds. In the lead it aims backward with
		// firstPriorityPerks, in last place forward with LastPriorityPerks, and otherwise builds a
		// random list from AllPerks.
		if (isDriverAI==true) {
		
				if(ShipHealth < 25) { //health low use repair kit				
				PriorityPerks = LifePriorityPerks;
				for(int i=0; i<3; i++) {
		   		if(CurrentPerks[i]==5) {
			   		ShootSelectedPerk(5,AIShootFront);
			   		CurrentPerks[i]=0;
			   						}
			   						}
					AIShootFront = true;
					}
				else if(ShipPosition == 1 ) {//when leader, use lasers heached behind
					PriorityPerks = firstPriorityPerks;
					AIShootFront=false;
				}
				else if(ShipPosition == AiShips.childCount)  {//if last 1, use lasers head front
					PriorityPerks = LastPriorityPerks;
					AIShootFront=true;
				}
				else {
				AIShootFront = true;	
				int [] TempPriority = new int[3];
					TempPriority[0] = AllPerks[0];
					TempPriority[1] = AllPerks[1];
					// Random.Range(2,4) with integers gives index 2 or 3.
					TempPriority[2] = AllPerks[Random.Range(2,4)];
					
				PriorityPerks = TempPriority;
				}
				
				if(isObjectiveSet==false) {
				bool isSelected = false;
				
				int FullCounter = 0;
				// Counts filled slots and matches priorities against slots. The assignment made
				// last wins, which is the match found for the highest priority index.
				for(int i=0; i<3; i++) {

					if(CurrentPerks[i]!= 0) {
						FullCounter++;
						if(FullCounter ==3)
						isPerkFull = true;
					}

					for(int u=0; u<3; u++) {
						if(PriorityPerks[i] == CurrentPerks[u]) {	
					  	SelectedPerk = CurrentPerks[u];	
						SelectedPerkArray = u;
						isSelected = true;
											}
										}
									}	
				
				// The inventory is full but nothing wanted is held, so a random slot is used.
				// Laser, mine and nitro first set a destination at the enemy and are fired now
				// only when leading; other perks fire forward at once.
				if(isSelected ==false && isPerkFull==true) {
					int TempRnd = Random.Range(0,3);
					                  
							if(CurrentPerks[TempRnd]	== 1 || CurrentPerks[TempRnd]	== 3 || CurrentPerks[TempRnd]	== 7) {
							SetEnemyPosition(CurrentPerks[TempRnd]	);							
							isTargetShip=true;
											if(ShipPosition ==1)	{
											ShootSelectedPerk(CurrentPerks[TempRnd]	,AIShootFront);
							CurrentPerks[TempRnd] = 0;								
							}
												}
												
											else{
				ShootSelectedPerk(CurrentPerks[TempRnd],true);
							CurrentPerks[TempRnd] = 0;
												}	
												
								isPerkFull=false;
								  }
				
				if (isSelected ==true) {//shoot if availiable

				// Laser, mine and nitro wait until the ship lines up on x. The TargetAcquired
				// check near the end of Update then fires them.
				if(SelectedPerk	== 1 || SelectedPerk	== 3 || SelectedPerk	== 7) {
							isTargetShip=true;
							SetEnemyPosition(SelectedPerk);	
											}
											
											else {
				ShootSelectedPerk(SelectedPerk,AIShootFront);
				CurrentPerks[SelectedPerkArray]	= 0;
												}
												}
				
				
				else if(NextPerkHolder==null) {	//look for new
				isTargetShip=false;
				NextPerkHolder = RowHolder.GetChild(0);
				CurrentRow = 0;
				
				if(SetPerkDestination(PriorityPerks[0].ToString())) {	}
				else if(SetPerkDestination(PriorityPerks[1].ToString())) {	}
				else if(SetPerkDestination(PriorityPerks[2].ToString())) {	}
				}
				
			  else {//look for new
			  try{
				isTargetShip=false;
					NextPerkHolder = RowHolder.GetChild(CurrentRow);				
				
					if(SetPerkDestination(PriorityPerks[0].ToString())) {	}
				else if(SetPerkDestination(PriorityPerks[1].ToString())) {	}
				else if(SetPerkDestination(PriorityPerks[2].ToString())) {	}
				}catch(System.Exception) {}
				}
				
				
				isObjectiveSet=true;
				// Random.Range(2,8) with integers gives 2 to 7 seconds before the AI replans.
				ScriptRepeatTimer = Time.time + Random.Range(2,8);
				}
					
				DestinationDistance = Vector3.Distance(DestinationTarget,transform.parent.position);
			
			// Uses a dead band of one unit each side. Outside it the AI steers at 0.3 toward the
			// target; inside it goes straight and counts as lined up.
			if((DestinationTarget.x +1) < transform.parent.position.x)	{
			TargetAcquired = false;
			Xinput = -.3f;	
			}
			else if ((DestinationTarget.x-1) > transform.parent.position.x) {
			TargetAcquired = false;
			Xinput =.3f;	
			}
			else {
			TargetAcquired = true;//ready to fire thats if target = perk;
			Xinput = 0;
			}	
			
									}
		// CHECK TO SEE IF ITS AI...if its not AI then manual target targetenemy
			
		else	{
	
// Tilt steers only while x is between -40 and 40; outside that range a small push of 0.1 moves the
// ship back toward 0.
if(transform.parent.position.x >-40 && transform.parent.position.x <40 )
		Xinput = Input.acceleration.x;
	else 
	{
	if(transform.parent.position.x < 0)
		Xinput = .1f;
		else
		Xinput = -.1f;
	}	
	
			
		
			// The camera yaws 5 degrees toward the steering side when tilt passes 0.2 either way,
			// unless the rear-view override is on.
			if(CamOveride==false)	{
				if(Xinput > 0.2f && isDriverAI==false) {
			SmoothFollow mine = MainCamera.GetComponent <SmoothFollow>();
				mine.rotationDamping = 2;
				mine.wantedRotationAngle = (int) (transform.parent.eulerAngles.y + 5);
				}
			else if(Xinput <= -0.2f && isDriverAI==false) {
			SmoothFollow mine = MainCamera.GetComponent <SmoothFollow>();
				mine.rotationDamping = 2;
				mine.wantedRotationAngle = (int) (transform.parent.eulerAngles.y -5);
				}
				else if(Xinput > -0.2f && Xinput <0.2f  && isDriverAI==false) {
					SmoothFollow mine = MainCamera.GetComponent <SmoothFollow>();
					mine.wantedRotationAngle = (int) (transform.parent.eulerAngles.y);
				}
			  }//end of if camoveride not overwrite if player is controlling camera

		
		}//end of if not ai
		
		
		
		// Both branches roll up to 120 degrees at full input, as Lerp clamps to 0..1, and move
		// sideways 3 * Xinput per frame. For example, 0.3 gives a roll of -36 degrees and 0.9
		// units to the right.
		if(Xinput > 0 ) {
		
			 // Generate the value which we will lerp to.
	       	var secondAngle = Quaternion.Euler(0, transform.parent.eulerAngles.y, Mathf.Lerp(0.0f,-120.0f,Xinput));

         	// Interpolate smoothly between our current rotation and the rotation we awnt to be in.
        	transform.rotation = Quaternion.Slerp(transform.rotation, secondAngle, Time.deltaTime * 3 /* adjust how long it takes to rotate */);

			transform.parent.Translate(3 * Xinput , 0 ,0);
			}
			
			else {
			
			 // Generate the value which we will lerp to.
	       	var firstAngle = Quaternion.Euler(0, transform.parent.eulerAngles.y, Mathf.Lerp(0.0f,120.0f,-Xinput));

         	// Interpolate smoothly between our current rotation and the rotation we awnt to be in.
        	transform.rotation = Quaternion.Slerp(transform.rotation, firstAngle, Time.deltaTime * 3 /* adjust how long it takes to rotate */);

		
		transform.parent.Translate (-3 * -Xinput , 0 ,0);
		}

		// Holds the raw accelerometer reading for viewing in the inspector.
		DebugString.x = Input.acceleration.x;
		DebugString.y = Input.acceleration.y;
		DebugString.z = Input.acceleration.z;

		// Fires the lined-up perk. A laser slot is kept unless LaserCounter is 0, since Update
		// keeps firing the laser on later frames.
		if(TargetAcquired ==true && isTargetShip ==true) {
			ShootSelectedPerk(SelectedPerk,AIShootFront);
											if(SelectedPerk	!= 1) {
																		 CurrentPerks[SelectedPerkArray]	= 0;
																		}
										else {	if(LaserCounter == 0)
													 CurrentPerks[SelectedPerkArray]	= 0;
											}
			isTargetShip=false;
		}
	
	}

		/// <summary>
		/// Sets the destination to the ship ahead, or behind when AIShootFront is false. For nitro,
		/// the point moves 10 units farther from x = 0 on the target's side, so -3 becomes -13. If
		/// the target is missing, the exception is ignored and the destination stays unchanged.
		/// </summary>
		public void SetEnemyPosition(int Perk) {
	
	try {								  		//set front target
	Vector3 mynewposition;
	if(AIShootFront==true) 
		mynewposition = EnemyTarget.position;
	else 
		mynewposition = BackTarget.position;

		if(Perk ==7) { //nitro move away
			if(mynewposition.x >=0) {
			mynewposition.x = mynewposition.x +10;
			DestinationTarget  = mynewposition;
			}

			else 
			{
			mynewposition.x = mynewposition.x -10;
		DestinationTarget  = mynewposition;
			}
			}
		
		else 
		DestinationTarget  = mynewposition;
}catch(System.Exception) {


 }
	}


      /// <summary>
      /// Checks the first three slots of NextPerkHolder, each holding a perk object named by its
      /// ID. One match becomes the destination, and with several one is picked at random. Returns
      /// false when none match so the caller can try the next priority.
      /// </summary>
      public bool SetPerkDestination(string Perk) {
        UnityScript.Lang.Array TempArray = new UnityScript.Lang.Array();
        int Counter = 0;
      
        for (int i = 0; i < 3; i++)//the number of perks that can be created per iteration of the row
        {
            if (NextPerkHolder.GetChild(i).GetChild(0).name == Perk)
            {
                Counter++;
                TempArray.Add(NextPerkHolder.GetChild(i).GetChild(0));
            }
        }

        if (TempArray.length == 1)
        {
            Transform MyNewDest = TempArray[0] as Transform;
            DestinationTarget = MyNewDest.transform.position;

            return true;
       }

        else if (TempArray.length > 1)
        {
            Transform MyNewDest = TempArray[Random.Range(0, TempArray.length)] as Transform;
             DestinationTarget = MyNewDest.transform.position;

        return true;
        }
        else
            return false;
            
    }
		
		/// <summary>
		/// The finish checkpoint ends the game with place, score and formatted time. A gate slows
		/// the ship to 1 for 1 s, and touching a ship ahead slows it to 3.7. Sector objects give a
		/// perk whose ID is the object's name. The try block ignores any exception, which also
		/// skips the checks after it.
		/// </summary>
		void OnTriggerEnter(Collider other) {
	try {

		
		if(other.transform.name.Contains("checkpointFINISH")) {
			GameEngine my = GameEngine.GetComponent <GameEngine>();


			my.EndGame(transform.parent,ShipPosition,Score,ReturnStringTime((int)timePassed));

																	}

		if(other.transform.parent.name == "Gate") {	
			SlowTimer = Time.time + 1;		
				SpeedMultiplier = 1;
		  
		}

		if(other.transform.name.Contains("SpaceShip")) {
		
			if(this.transform.position.z <other.transform.position.z) {
				SlowTimer = Time.time + 1;		
				SpeedMultiplier = 3.7f;
															}

															}

		if(other.transform.parent.name.Contains("sector")) {
		if (isDriverAI==true) {
		CurrentRow ++;
		isObjectiveSet = false;

		// Before taking the new perk, the AI drops one mine behind and empties that slot.
		for(int i=0; i<3; i++) {
		// Before picking up, the AI drops one mine behind and empties its slot.
		if(CurrentPerks[i]==3) {  //mine Perk Check
							ShootSelectedPerk(3,false);
							CurrentPerks[i]=0;
							i=5;
								}
								}
		
	// The perk goes into the first empty slot, and setting i to 5 stops after one. With all slots
	// full the pickup is lost.
	for(int i = 0; i<3; i++) {
		if(CurrentPerks[i]==0) {

			int trans= 0;
			// TryParse gives 0 for a name that is not a number, which leaves the slot empty.
			int.TryParse(other.transform.name, out trans);
			if(trans==1)
			LaserCounter = 10;
			
			CurrentPerks[i]=trans;	
			i = 5;														}
																		}
													}
													else {
													// The player hears the pickup sound, and the perk
													// goes to the first pad among the first three whose
													// WeaponID is 0.
													Pads.GetChild(0).audio.clip = PerkHit;
													Pads.GetChild(0).audio.Play();
										for(int i = 0; i<3; i++) {

		WeaponPadScript pad = Pads.GetChild(i).transform.GetComponent <WeaponPadScript>();
		if(pad.WeaponID == 0) {

			int trans= 0;
			int.TryParse(other.transform.name, out trans);
			if(trans==1)
			LaserCounter = 10;
			
			pad.WeaponID= trans;	
			i = 5;														}
														}



													}
																	}


	} catch(System.Exception) {}


	}
	
	
	
}
