/*
 * Builds and runs one race scene. Start spawns six ships with the player in grid slot 1, lays out
 * 40 perk rows with checkpoints and places a tunnel ahead of the player; the tunnel step needs the
 * CurrentPlayerShip that SpawnShips sets, so that call comes first. ReportHit scores the player's
 * hits as a combo tied to the three-second hit popup shown by Update, and EndGame adds a finishing
 * bonus. The pause, unpause, restart and menu methods switch Time.timeScale and the pause panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameEngine : MonoBehaviour {
	
	///////////////PUBLIC/////////////
	public Transform MegaShipHolder;
	public Transform MiniShipHolder;
	public Transform checkpoint;
	public Transform checkpointFinish;
	public Transform Pads;
	public AudioClip HitClip;
	public Transform EndScreen;
	public Transform PausePanel;
	public Transform RewardText;
	public Transform FtimeText;
	public Transform FscoreText;
	
	//reward data
	public int Scorez = 0;
	
	public Transform ScoreText;
	public Transform PerkHolder;
	public Transform Perks;
	public Transform RowHolder;
	public Vector3 EndPoint;
	public Transform ShipSection;
	public Transform ShipEndSection;
	public Vector3 StartingPoint;
	public Transform AIShips;
	
	public Transform PlayerShip;
	public Transform ShipStorage;
	public Transform Ship;
	
	public float RaceDistance;
	public Transform HitPointBG;
	public Transform CurrentPlayerShip;
	public Transform MainCamera;
	public Transform Terrainz;
	public float HitPointTimer;
	public string WeaponString;
	public string PointsString;
	public int Points;
	public bool HitPointShowing;
	public string PreviousWeapon;
	
	public int TenthCounter;
	public void Awake() {
		Application.targetFrameRate = 50;  
	}
	
	public void Start () {
		SpawnShips(6, 1,1);
		SpawnPerks(40);
		// The player in slot 1 sits at z -1050, so the tunnel starts near z 950.
		SpawnTunnelShip(CurrentPlayerShip.position.z + 2000);
		int  i = 0;
		for (i = 0 ; i < 200; i++){
			
		}
		
		
	}
	
	/// <summary>
	/// Lays 20 sections 99.4 units apart along z from Zvector, so the first and last origins are
	/// 1888.6 apart; both ends use the end-section prefab, and x and y come from the ShipSection
	/// template.
	/// </summary>
	public void SpawnTunnelShip(float Zvector)
	{
		int Rows = 20;
		
		for (int i = 0; i < Rows; i++)
		{
			
			Transform ShipSection3 = null;
			if (i == 0)
			{
				
				
				ShipSection3 = Instantiate(ShipEndSection, new Vector3(	 ShipSection.position.x, 
				                                                      ShipSection.position.y, Zvector+  i * 99.4f), 
				                           Quaternion.identity) as Transform;
				ShipSection3.gameObject.SetActive(true); ShipSection3.parent = MiniShipHolder;
				
			}
			else if (i == Rows-1)
			{
				ShipSection3 = Instantiate(ShipEndSection, new Vector3(	 ShipSection.position.x, 
				                                                      ShipSection.position.y, Zvector+i * 99.4f), 
				                           Quaternion.identity) as Transform;
				ShipSection3.gameObject.SetActive(true); ShipSection3.parent = MiniShipHolder;
			}else{
				
				ShipSection3 = Instantiate(ShipSection, new Vector3(	 ShipSection.position.x, 
				                                                     ShipSection.position.y, Zvector+ i * 99.4f), 
				                           Quaternion.identity) as Transform;
				ShipSection3.gameObject.SetActive(true); ShipSection3.parent = MiniShipHolder;
				
			}
		}
	}
	public void ReportHit(string weapon,Transform owner,Transform hitTarget ) {
		bool boo = true;
		
		
		// Only hits made by the player's ship score, and only on a target whose ShieldOn is false.
		if (owner == CurrentPlayerShip.GetChild(0))
		{
			ShipController script =  hitTarget.GetComponent<ShipController>();
			if (script.ShieldOn == false)
			{
				Pads.GetChild(1).audio.clip = HitClip; Pads.GetChild(1).audio.Play();
				// While the popup is showing and the same weapon hits again, Points keeps growing;
				// otherwise it restarts at 0. Scorez gains the running Points, so two rockets
				// within three seconds add 30 and then 60, 90 in all. An unknown weapon name adds
				// nothing but still restarts the popup timer.
				if (HitPointShowing == boo && PreviousWeapon == weapon )
				{
					
				}else Points = 0;
				if (weapon == "rocket")
				{
					WeaponString = "ROCKET";
					Points += 30;
					PreviousWeapon = "rocket";
				}
				
				
				if (weapon == "emp")
				{
					WeaponString = "EMP";
					Points += 15;
					PreviousWeapon = "emp";
				}
				if (weapon == "mine")
				{
					WeaponString = "MINE";
					Points += 20;
					PreviousWeapon = "mine";
				}
				if (weapon == "laser")
				{
					Points += 2;
					WeaponString = "LASER";
					PreviousWeapon = "laser";
				}
				
				
				HitPointTimer = Time.time + 3;
				
				Scorez = Scorez + Points;
				Text ScoreTextz = ScoreText.GetComponent<Text>();
				ScoreTextz.text = "SCORE: " + Scorez ;
				
			}}}
	
	public void EndGame (Transform Shipz, int Position, int Score, string timez) {
		if (	CurrentPlayerShip == Shipz	)
			
		{
			EndScreen.gameObject.SetActive(true);
			Text RewardTextz = RewardText.GetComponent<Text>();
			RewardTextz.text = "YOU FINISHED IN POSITION " + Position;
			
			Text FtimeTextz = FtimeText.GetComponent<Text>();
			FtimeTextz.text = timez;
			// Only the top three positions earn a bonus.
			if (Position == 3 ) { Scorez += 300 ;} 
			if (Position == 2 ) { Scorez += 500 ;} 
			if (Position == 1 ) { Scorez += 1000 ;} 
			Text FscoreTextz = FscoreText.GetComponent<Text>();
			FscoreTextz.text = Scorez.ToString();
		}
	}
	
	
	public void RestartGame() {
		MainCamera.audio.Play();
		Application.LoadLevel(Application.loadedLevel);
		// Time.timeScale is static and PauseGame leaves it at 0, so it is reset here.
		Time.timeScale = 1;
	}//restart
	
	public void BackToMenu () {
		MainCamera.audio.Play();
		
		Application.LoadLevel(0);
		Time.timeScale = 1;
	}
	public void PauseGame () {
		MainCamera.audio.Play();
		// Pausing sets the player ship's isGamePaused flag as well as timeScale 0, and UnPauseGame
		// reverses both.
		ShipController ShipController = CurrentPlayerShip.GetChild(0).GetComponent<ShipController>();
		ShipController.isGamePaused = true;
		PausePanel.gameObject.SetActive(true);
		Time.timeScale = 0;
	}
	
	public void UnPauseGame () {
		MainCamera.audio.Play();
		ShipController ShipController = CurrentPlayerShip.GetChild(0).GetComponent<ShipController>();
		ShipController.isGamePaused = false;
		Time.timeScale = 1;
		PausePanel.gameObject.SetActive(false);
	}
	
	
	// Update is called once per frame
	public void Update () {
		
		
		
		// The popup stays up for three seconds after the last scoring hit, and HitPointShowing
		// feeds the combo check in ReportHit.
		if (HitPointTimer > Time.time)
		{
			HitPointShowing = true;
			HitPointBG.gameObject.SetActive(true);
			
			Text HPText = HitPointBG.GetChild(0).GetComponent<Text>();
			HPText.text = WeaponString + " Hit" ;
			
			Text PointsText = HitPointBG.GetChild(0).GetChild(0).GetComponent<Text>();
			PointsText.text = "+" + Points + " points";
			
		}else
		{ HitPointShowing = false; HitPointBG.gameObject.SetActive(false);
		}
		
		
		
		
	}
	
	public void  SpawnShips  (int num, int PlayerPos, int ShipTypeID) {
		for (int i = 1; i <= num; i++)
		{
			// StartingPoint is taken at slot num-1 without the -1000 offset, so with 6 ships it
			// gets z -250.
			if (i == num -1 )
			{StartingPoint = new Vector3(Random.Range(-30 ,30),0, -50*i );}
			Transform ShipController = null;
			if (PlayerPos != i )
			{
				// Slot i sits at z -1000 - 50i with an integer x from -30 to 29, so six ships fill
				// z -1050 to -1300. AI ships take a random template from ShipStorage.
				ShipController = Instantiate(ShipStorage.GetChild(Random.Range (0, ShipStorage.childCount) ), new Vector3(Random.Range(-30 ,30),0, -1000 + -50*i),
				                             Quaternion.identity) as Transform;
				ShipController.parent = AIShips;
				ShipController.gameObject.SetActive(true);
				
				ShipController ShipScript = ShipController.GetChild(0).GetComponent<ShipController>();
				ShipScript.ShipPosition = i;
			}else{
				
				
				// The player's ship uses the index saved under selectedship by the hangar, is
				// switched off AI and is bound to the three weapon pads.
				ShipController = Instantiate(ShipStorage.GetChild(PlayerPrefs.GetInt("selectedship")  ), new Vector3(Random.Range(-30 ,30),0, -1000 + -50*i),
				                             Quaternion.identity) as Transform;
				ShipController.parent = AIShips;
				ShipController.gameObject.SetActive(true);
				
				ShipController ShipScript = ShipController.GetChild(0).GetComponent<ShipController>();
				
				ShipScript.isDriverAI = false;
				CurrentPlayerShip = ShipController;
				ShipScript.ShipPosition = i;
				//Now to bind this ship target to the pads
				
				for (int k = 0; k < 3; k++)
				{
					WeaponPadScript padScript = Pads.GetChild(k).GetComponent<WeaponPadScript>();
					padScript.CurrentShip = CurrentPlayerShip.GetChild(0);
				}
			}
			
			
			
		}//loop
	}//SpawnShips
	
	public void  SpawnPerks  (int Rows){
		// Row i sits at z -500 + 994i, with its checkpoint 35 units up.
		int RowDistance = 994;
		Vector3 StartPoint = new Vector3();
		Vector3 EndPointz = new Vector3();
		for (int i = 0; i < Rows; i++)
		{
			
			Transform RowHolderz = null;
			Transform CheckpointRow = null;
			Vector3 RowPos = new Vector3(0F,0F,-500 + i*RowDistance);
			
			RowHolderz = Instantiate(PerkHolder, RowPos, Quaternion.identity) as Transform;
			
			
			Vector3 VectorCheckPoint = new Vector3(checkpoint.position.x, 35 , -500 + i*RowDistance);
			CheckpointRow = Instantiate(checkpoint, VectorCheckPoint, Quaternion.Euler(90, 0, 0)) as Transform;
			
			CheckpointRow.gameObject.SetActive(true);
			
			RowHolderz.parent = RowHolder;RowHolderz.gameObject.SetActive(true);
			
			
			if (TenthCounter == 0)
			{
			}
			
			// With TenthCounter starting at 0, a tunnel is laid at rows 10, 20 and 30 of 40; the
			// reset comes before the increment below, so the count runs from 1 to 10 again.
			if (TenthCounter == 10)
			{
				this.SpawnTunnelShip(RowPos.z);
				TenthCounter = 0;
			}
			
			TenthCounter++;
			
			
			
			if (i == 0)
			{
				StartPoint = RowHolderz.position;
			}
			
			
			if (i == Rows- 1)
				
			{
				// The finish goes one spacing past the last row: for 40 rows its z is 39260, so
				// RaceDistance from row 0 at z -500 is 39760.
				Vector3 VectorCheckPoint2 = new Vector3(checkpoint.position.x, 35 , -500 + (i+1)*RowDistance);
				
				Transform CheckpointFinal = null;
				CheckpointFinal = Instantiate(checkpointFinish, VectorCheckPoint2, Quaternion.Euler(90, 0, 0)) as Transform;
				CheckpointFinal.gameObject.SetActive(true);
				EndPoint = CheckpointFinal.position;
				EndPointz = CheckpointFinal.position;
				RaceDistance = Vector3.Distance(StartPoint,EndPointz);
			}
			
			for (int  j = 0; j < 3; j++)
			{
				Transform Perkz = null;
				// Each of the row's three slots gets a random perk template; stripping (Clone)
				// leaves the template name, which AIController compares as a perk name and parses
				// as a weapon ID.
				Perkz = Instantiate(Perks.GetChild(Random.Range(0, Perks.childCount)), RowHolderz.GetChild(j).position , Quaternion.identity) as Transform;
				Perkz.parent = RowHolderz.GetChild(j);
				string sub  = Perkz.name.Replace("(Clone)", string.Empty);
				Perkz.name = sub;
			}
			
		}//Loop
		
	}
	public void Main(){}
	
}
