/*
 * Builds the two levels in code: Register hands Menu and Race to Engine as the builders for levels
 * 0 and 1. Each builder creates objects with Make, adds components and fills the public fields of
 * the game's scripts, wiring them to each other and to named blank assets. Objects under an
 * inactive root (Ships in the menu, Templates in the race) are not active in hierarchy, so Show
 * leaves them out. Find returns the first component of a type in Engine.Objects order, and it is
 * how Program reaches the scripts of the loaded level.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes, built in code as the engine would load them: level 0 the menu with the hangar,
/// level 1 the race. Art is blank: sprites, textures and clips carry names only.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterLevel(0, Menu);
		Engine.RegisterLevel(1, Race);
	}

	/// <summary>
	/// Engine.Objects order decides which match wins. The result is null when no object has a T,
	/// which Press treats as a missing button.
	/// </summary>
	public static T Find<T>() where T : Component
	{
		return Engine.Objects().Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	/// <summary>
	/// The parent is set before localPosition because Transform.parent keeps the world position;
	/// setting the offset afterwards makes x, y and z relative to the parent. Example: Pad2 at (0,
	/// 0, 10) under Pads at (0, -1000, 0) lands at world (0, -1000, 10). An inactive object is
	/// still built and registered, only hidden.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Adding a Collider also enters it into Engine's collider list.
	/// </summary>
	static void Box(GameObject go, float x, float y, float z) { go.AddComponent<Collider>().size = new Vector3(x, y, z); }
	/// <summary>
	/// A blank asset that carries only a name, which is what Show prints in brackets for a sprite.
	/// </summary>
	static T Art<T>(string name) where T : Object, new() { return new T { name = name }; }
	static T[] Arts<T>(params string[] names) where T : Object, new() { return names.Select(Art<T>).ToArray(); }

	/// <summary>
	/// Returns the Transform so callers can store it in a script's field or nest another label
	/// under it, as PointsText is nested under HitText.
	/// </summary>
	static Transform Label(string name, GameObject parent, string text, bool active = true)
	{
		GameObject go = Make(name, parent, active: active);
		go.AddComponent<Text>().text = text;
		return go.transform;
	}

	static void Menu()
	{
		var hanger = Make("Hanger").AddComponent<HangerScript>();
		// Starting inactive hides all three hangar ships from Show. Each ship keeps its
		// AudioSource on the root and its ShipHangerScript and sprite on the child named Ship, so
		// that script's transform.parent is the whole hangar ship.
		GameObject ships = Make("Ships", active: false);
		for (int i = 0; i < 3; i++)
		{
			GameObject ship = Make("HangerShip" + i, ships);
			ship.AddComponent<AudioSource>();
			GameObject inner = Make("Ship", ship);
			inner.AddComponent<ShipHangerScript>();
			inner.AddComponent<SpriteRenderer>().sprite = Art<Sprite>("hangar ship " + i);
		}
		hanger.Ships = ships.transform;
		hanger.SpawnPoint1 = Make("SpawnPoint").transform;
		hanger.ShipClones = Make("ShipClones").transform;
		GameObject menu = Make("Menu");
		menu.AddComponent<AudioSource>();
		var properties = menu.AddComponent<MenuScript>();
		properties.PropertiesText = Label("Properties", menu, "");
		// Three entries, one for each hangar ship built above; SetProperties indexes this array
		// directly.
		properties.ShipProperties = new[] { "ARROW: light hull, quick to steer", "BISON: heavy hull, hard to slow", "COMET: balanced hull, steady aim" };
		hanger.MenuScript = menu.transform;
	}

	static void Race()
	{
		GameObject engineObject = Make("GameEngine");
		var engine = engineObject.AddComponent<GameEngine>();
		// Everything parented here is inactive in hierarchy, so the laser, mine, rocket, ship
		// storage, perk and section objects below stay hidden from Show.
		GameObject templates = Make("Templates", active: false);

		// A y of 6 matches SmoothFollow's default height above its target.
		GameObject camera = Make("Main Camera", y: 6);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<SmoothFollow>();
		engine.MainCamera = camera.transform;
		Make("GamePlayUI").AddComponent<GamePlayUI>();

		// The pads stand in front of a camera of their own, far below the track.
		GameObject padCamera = Make("PadCamera", y: -1000);
		padCamera.AddComponent<Camera>();
		GameObject pads = Make("Pads", y: -1000);
		pads.AddComponent<AudioSource>();
		// Index 0 is the empty pad. After it, each weapon has a normal sprite at an odd index with
		// its dim sprite next to it: laser is 1 and 2, mine 3 and 4, and so on up to shield at 13
		// and 14. The odd indices 1 to 13 are the same numbers as AllPerks and the Perks children.
		Sprite[] padSprites = Arts<Sprite>("pad empty", "laser", "laser dim", "mine", "mine dim", "repair", "repair dim", "nitro", "nitro dim",
			"rocket", "rocket dim", "emp", "emp dim", "shield", "shield dim");
		for (int i = 1; i <= 3; i++)
		{
			// x = -4 + 4 * (i - 1) puts Pad1, Pad2 and Pad3 at x -4, 0 and 4, all at z 10 in front
			// of the pad camera and level with its y of -1000. With 3-wide boxes, neighbouring
			// pads leave a 1-unit gap.
			GameObject pad = Make("Pad" + i, pads, -4 + 4 * (i - 1), 0, 10);
			var padScript = pad.AddComponent<WeaponPadScript>();
			padScript.PadId = i;
			padScript.Pads = pads.transform;
			padScript.PadsColor = padSprites;
			padScript.GameEngine = engineObject.transform;
			pad.AddComponent<SpriteRenderer>();
			pad.AddComponent<AudioSource>();
			Box(pad, 3, 3, 1);
		}
		engine.Pads = pads.transform;
		GameObject touch = Make("Touch");
		var touchScript = touch.AddComponent<TouchScript>();
		touch.AddComponent<LineRenderer>();
		// TouchScript's MainCam is the pad camera, not the race camera.
		touchScript.MainCam = padCamera.transform;
		touchScript.Pads = pads.transform;
		touchScript.WeaponChange = Art<AudioClip>("weapon change");
		touchScript.PerkCollect = Art<AudioClip>("perk collect");

		GameObject hud = Make("HUD");
		// These starting texts are what Show prints before play updates them.
		Transform timeText = Label("TimeText", hud, "TIME: 00:00");
		Transform posText = Label("PosText", hud, "POS");
		engine.ScoreText = Label("ScoreText", hud, "SCORE: 0");
		GameObject lifeBar = Make("LifeBar", hud);
		lifeBar.AddComponent<SpriteRenderer>();
		GameObject lifeBarCanvas = Make("LifeBarCanvas", hud);
		Make("LifeFrame", lifeBarCanvas);
		Make("LifeFill", lifeBarCanvas, -50).AddComponent<Image>();
		GameObject rocketCanvas = Make("RocketCanvas", hud, active: false);
		Label("RocketDistance", rocketCanvas, "");
		GameObject hitPoint = Make("HitPointBG", hud, active: false);
		Label("PointsText", Label("HitText", hitPoint, "").gameObject, "");
		engine.HitPointBG = hitPoint.transform;
		engine.HitClip = Art<AudioClip>("hit");
		// The pause panel and the end screen start inactive, so their labels show only once the
		// panel is activated, as WreckShip does for EndScreen when the player's ship is wrecked.
		GameObject pause = Make("PausePanel", hud, active: false);
		Label("PausedText", pause, "PAUSED");
		engine.PausePanel = pause.transform;
		GameObject end = Make("EndScreen", hud, active: false);
		engine.RewardText = Label("RewardText", end, "");
		engine.FtimeText = Label("FtimeText", end, "");
		engine.FscoreText = Label("FscoreText", end, "");
		engine.EndScreen = end.transform;

		GameObject rowHolder = Make("RowHolder");
		GameObject aiShips = Make("AIShips");
		GameObject laserClones = Make("LaserClones");
		GameObject empClones = Make("EMPClones");
		empClones.AddComponent<AudioSource>();
		GameObject sparkClones = Make("SparkClones");
		engine.RowHolder = rowHolder.transform;
		engine.AIShips = aiShips.transform;
		engine.MiniShipHolder = Make("MiniShipHolder").transform;
		engine.MegaShipHolder = Make("MegaShipHolder").transform;

		GameObject laser = Make("Laser", templates);
		var laserScript = laser.AddComponent<LaserScript>();
		laser.AddComponent<LineRenderer>();
		laserScript.GameEngine = engineObject.transform;
		laserScript.MainCamera = camera.transform;
		laserScript.Spark = Make("Spark", templates).transform;
		laserScript.SparkClones = sparkClones.transform;
		GameObject mine = Make("Mine", templates);
		mine.AddComponent<MineController>().GameEngine = engineObject.transform;
		Box(mine, 6, 4, 6);
		GameObject rocket = Make("Rocket", templates);
		rocket.AddComponent<RocketAI>().GameEngine = engineObject.transform;
		rocket.AddComponent<Rigidbody>();
		Box(rocket, 2, 2, 4);
		GameObject emp = Make("EMP", templates);
		GameObject explosion = Make("Explosion", templates);

		GameObject storage = Make("ShipStorage", templates);
		Sprite[] lifeSprites = Arts<Sprite>("life full", "life 75", "life 50", "life 25", "life empty");
		AudioClip[] laserSounds = Arts<AudioClip>("laser 1", "laser 2", "laser 3");
		Texture[] icons = Arts<Texture>("enemy icon", "player icon");
		// One Diffuse material is shared by every ship and appears twice in each renderer;
		// Renderer.materials gives each renderer its own copies when read.
		var diffuse = new Material(Shader.Find("Diffuse"));
		for (int i = 0; i < 3; i++)
		{
			GameObject root = Make("Ship" + i, storage);
			root.AddComponent<AudioSource>();
			var wrecker = root.AddComponent<ShipWrecker>();
			wrecker.Explosion = explosion.transform;
			wrecker.GameEngine = engineObject.transform;
			// Created before TargetMarker so it is child 0 of the root, which RocketAI reads
			// through GetChild(0). Mines and rockets also recognise a ship only by the name
			// SpaceShip.
			GameObject inner = Make("SpaceShip", root);
			var ship = inner.AddComponent<ShipController>();
			inner.AddComponent<AudioSource>();
			inner.AddComponent<Renderer>().sharedMaterials = new[] { diffuse, diffuse };
			Box(inner, 8, 4, 12);
			GameObject marker = Make("TargetMarker", root, active: false);
			marker.AddComponent<SpriteRenderer>().sprite = Art<Sprite>("rocket target");
			Make("SpeedParticles", inner, active: false);
			// The ship's box is 12 long, reaching z 6 and -6, so Gun and BackGun at z 8 and -8 lie
			// 2 units past its ends.
			ship.Gun = Make("Gun", inner, 0, 0, 8).transform;
			ship.BackGun = Make("BackGun", inner, 0, 0, -8).transform;
			GameObject aiLifeBar = Make("AILifeBar", inner, active: false);
			aiLifeBar.AddComponent<SpriteRenderer>();
			ship.AILifeBar = aiLifeBar.transform;
			ship.RearCam = Make("RearCam", inner, active: false).transform;
			ship.Shield = Make("Shield", inner, active: false).transform;
			ship.SpeedWaves = Make("SpeedWaves", inner, active: false).transform;
			ship.RepairSystem = Make("RepairSystem", inner, active: false).transform;
			ship.TargetMarker = marker.transform;
			ship.LaserSounds = laserSounds;
			ship.RocketSound = Art<AudioClip>("rocket");
			ship.MineSound = Art<AudioClip>("mine");
			ship.EmpSound = Art<AudioClip>("emp");
			ship.RepairSound = Art<AudioClip>("repair");
			ship.LaserHit = Art<AudioClip>("laser hit");
			ship.ButtonClick = Art<AudioClip>("click");
			ship.PerkHit = Art<AudioClip>("perk");
			ship.RocketCanvas = rocketCanvas.transform;
			ship.GameEngine = engineObject.transform;
			ship.Rocket = rocket.transform;
			ship.Laser = laser.transform;
			ship.Mine = mine.transform;
			ship.EMP = emp.transform;
			ship.EMPClones = empClones.transform;
			ship.LaserClones = laserClones.transform;
			ship.Pads = pads.transform;
			// Perk ids: the same odd numbers as the Perks children and the normal sprites in
			// padSprites.
			ship.AllPerks = new[] { 1, 3, 5, 7, 9, 11, 13 };
			ship.PosText = posText;
			// The engine and every ship write to the same score Text.
			ship.ScoreText = engine.ScoreText;
			ship.TimeText = timeText;
			ship.LifeBarz = lifeSprites;
			ship.LifeBar = lifeBar.transform;
			ship.LifeBarCanvas = lifeBarCanvas.transform;
			ship.AiShips = aiShips.transform;
			ship.RowHolder = rowHolder.transform;
			ship.ShipIcon = icons;
			ship.MainCamera = camera.transform;
			ship.CamTex = Art<Texture>("camera");
			ship.fire1 = Art<Texture>("fire front");
			ship.fire2 = Art<Texture>("fire back");
		}
		engine.ShipStorage = storage.transform;

		// Each perk is a door as wide as its lane; the row holder spans the track.
		GameObject perks = Make("Perks", templates);
		// Each child is named by its id string, so a perk can be found by its number.
		foreach (string id in new[] { "1", "3", "5", "7", "9", "11", "13" })
			Box(Make(id, perks), 40, 20, 4);
		engine.Perks = perks.transform;
		GameObject perkHolder = Make("PerkHolder", templates);
		Box(perkHolder, 120, 20, 2);
		// The 120-wide holder covers three 40-wide lanes from x -60 to 60, and the sectors at x
		// -40, 0 and 40 are the lane centres.
		for (int i = 0; i < 3; i++)
			Make("sector" + (i + 1), perkHolder, -40 + 40 * i);
		engine.PerkHolder = perkHolder.transform;
		GameObject checkpoint = Make("checkpoint", templates);
		// Checkpoint and finish have the same 200 by 100 by 4 box; only their names and engine
		// fields tell them apart.
		Box(checkpoint, 200, 100, 4);
		engine.checkpoint = checkpoint.transform;
		GameObject finish = Make("checkpointFINISH", templates);
		Box(finish, 200, 100, 4);
		engine.checkpointFinish = finish.transform;

		GameObject section = Make("ShipSection", templates);
		GameObject lightning = Make("Lightning", section);
		lightning.AddComponent<LineRenderer>();
		lightning.AddComponent<LightningController>();
		engine.ShipSection = section.transform;
		// The gate's trigger lies ahead of its doors, so they open before a ship reaches them.
		GameObject endSection = Make("ShipEndSection", templates);
		// The door offsets come out symmetric in the end section: the left door is at -15.75 -
		// 9.461102 = -25.21 and the right door at -15.75 + 40.95886 = 25.21. The gate is 500
		// behind the section origin and the doors are 500 ahead of the gate, so the doors sit at
		// the section's z 0.
		GameObject gate = Make("Gate", endSection, -15.75f, 0, -500);
		var gateController = gate.AddComponent<GateController>();
		Box(gate, 200, 100, 1000);
		gateController.LeftDoor = Make("LeftDoor", gate, -9.461102f, 0, 500).transform;
		gateController.RightDoor = Make("RightDoor", gate, 40.95886f, 0, 500).transform;
		Box(gateController.LeftDoor.gameObject, 50, 40, 4);
		Box(gateController.RightDoor.gameObject, 50, 40, 4);
		engine.ShipEndSection = endSection.transform;
	}
}
