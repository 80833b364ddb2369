/*
 * These tests play level 1 through the Game helpers and check the race's rules by what the scene
 * shows: track set-up, tilt steering and HUD, weapon pads and the weapons they fire, hits, damage,
 * scoring, AI choices, the end screen, pause and the track props. Each test starts from a freshly
 * built level with the same seed and input. It places ships with Game.Place, runs frames, and
 * reads health, clone counts and UI texts. The level runs at 50 frames a second, so one frame is
 * 0.02 s, and most of the timings below rest on that.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
	[Fact]
	public void SetUpPlacesSixShipsFortyRowsTheFinishAndTunnels()
	{
		Game.Race(2);
		GameEngine engine = Game.Engine;
		// The level sets 50 frames a second, so Time.deltaTime is 1/50 = 0.02 s in every test that
		// calls Race.
		Assert.Equal(50, Application.targetFrameRate);
		Assert.Equal(6, engine.AIShips.childCount);
		// Race(2) stored 2 under selectedship, so the player drives a clone of Ship2.
		Assert.Equal("Ship2(Clone)", engine.CurrentPlayerShip.name);
		// Six ships and five AI drivers: only the player's slot is not AI.
		Assert.Equal(5, Enumerable.Range(0, 6).Count(i => Game.Ship(i).isDriverAI));
		Assert.Equal(40, engine.RowHolder.childCount);
		Assert.Equal(40, Game.Count("checkpoint(Clone)"));
		Assert.Equal(39260, engine.EndPoint.z);
		// RaceDistance lies 500 past EndPoint.z: 39260 + 500 = 39760, compared to one decimal
		// place.
		Assert.Equal(39760, engine.RaceDistance, 1);
		// Four tunnels of 20 sections: one ahead of the player, then at rows 10, 20 and 30.
		Assert.Equal(80, engine.MiniShipHolder.childCount);
		// Children 0, 20, 40 and 60 start the four tunnels, so child 60 is the first section of
		// the fourth tunnel, expected at z 950.
		Assert.Equal(-1050 + 2000, engine.MiniShipHolder.GetChild(60).position.z);
	}

	[Fact]
	public void PlayerSteersByTiltIsNudgedBackAndTheHudAndCameraFollow()
	{
		Game.Race();
		ShipController player = Game.Player;
		float z = player.transform.position.z;
		Input.acceleration = new Vector3(1, 0, 0);
		Game.Frames(40);
		// Full tilt right for 40 frames carries the ship 40 to 43.1 units sideways. Along the
		// track it gains 4.8 a frame, 192 in all.
		Assert.InRange(player.transform.position.x, 40, 43.1f);
		Assert.Equal(z + 40 * 4.8f, player.transform.position.z, 0);
		Assert.Equal(1.5f, player.audio.pitch, 2);
		Assert.Equal("POS 1 / 6", Game.Text(player.PosText));
		// After 41 frames (0.82 s) the clock still reads 00:00.
		Assert.Equal("TIME: 00:00", Game.Text(player.TimeText));
		Transform camera = Game.Engine.MainCamera;
		Assert.Same(player.transform, camera.GetComponent<SmoothFollow>().target);
		Assert.True(camera.position.z < player.transform.position.z);
		// A click at (100, 250) sets CamOveride, and after 100 frames the camera is ahead of the
		// ship. A second click puts it back behind.
		Game.Click(100, 250);
		Game.Frames(100);
		Assert.True(player.CamOveride);
		Assert.True(camera.position.z > player.transform.position.z);
		Game.Click(100, 250);
		Game.Frames(100);
		Assert.True(camera.position.z < player.transform.position.z);
		// 243 frames have run by now (1 + 40 + 1 + 100 + 1 + 100), which is 4.86 s, shown as
		// 00:04.
		Assert.Equal("TIME: 00:04", Game.Text(player.TimeText));
	}

	[Fact]
	public void DrivingThroughAPerkDoorFillsTheFirstEmptyPad()
	{
		Game.Race();
		Transform row = Game.Engine.RowHolder.GetChild(0);
		// Pad 0 is already full, so the pickup must go to pad 1, the first empty one, and pad 2
		// stays 0.
		Game.Pad(0).WeaponID = 5;
		// The player's root starts 10 units before row 0 at x 0. Within five frames it drives
		// through the door at child 1, whose first child's name is read as the weapon number.
		Game.Player.transform.parent.position = new Vector3(0, 0, row.position.z - 10);
		Game.Frames(5);
		Assert.Equal(int.Parse(row.GetChild(1).GetChild(0).name), Game.Pad(1).WeaponID);
		Assert.Equal(0, Game.Pad(2).WeaponID);
	}

	[Fact]
	public void APerkNameThatDoesNotParseLeavesThePadEmpty()
	{
		Game.Race();
		Transform row = Game.Engine.RowHolder.GetChild(0);
		// A perk named door does not parse as an int, so even pad 0, the first empty pad, gets
		// nothing.
		row.GetChild(1).GetChild(0).name = "door";
		Game.Player.transform.parent.position = new Vector3(0, 0, row.position.z - 10);
		Game.Frames(5);
		Assert.Equal(0, Game.Pad(0).WeaponID);
	}

	[Fact]
	public void TappingAPadSelectsItAndThePadsSlideToTheirSlotsWithTheirSprites()
	{
		Game.Race();
		Game.Pad(0).WeaponID = 3;
		Game.Pad(1).WeaponID = 9;
		Game.Touch(566, 240);
		// The tapped pad takes slot 1, the first other pad slot 0, the second slot 2.
		Assert.Equal(new[] { 0, 2, 1 }, Enumerable.Range(0, 3).Select(i => Game.Pad(i).Position));
		AudioSource sound = Game.Engine.Pads.audio;
		Assert.True(sound.isPlaying);
		// The change sound plays once; the finger held on the pad does not start it again.
		sound.Stop();
		Game.Touch(566, 240);
		Assert.False(sound.isPlaying);
		Game.Frames(100);
		// After 100 frames the pads have slid into place: pad 2, selected in slot 1, sits at local
		// x 0, and pad 1, in slot 2, sits at x 4.
		Assert.Same(Game.Pad(2).transform, Game.Player.SelectedPad);
		Assert.Equal(0, Game.Pad(2).transform.localPosition.x, 1);
		Assert.Equal(4, Game.Pad(1).transform.localPosition.x, 1);
		// Selected: its weapon's sprite; others: the next one, but an empty pad keeps sprite 0.
		Assert.Equal(new[] { "mine dim", "rocket dim", "pad empty" }, Enumerable.Range(0, 3).Select(i => Game.Pad(i).GetComponent<SpriteRenderer>().sprite.name));
		// Giving the selected pad weapon 13 changes its sprite on the next frame.
		Game.Pad(2).WeaponID = 13;
		Game.Frames(1);
		Assert.Equal("shield", Game.Pad(2).GetComponent<SpriteRenderer>().sprite.name);
		// A touch at (234, 240) selects pad 0. Pad 0 takes slot 1, and the other pads fill slots 0
		// and 2 in index order.
		Game.Touch(234, 240);
		Assert.Equal(new[] { 1, 0, 2 }, Enumerable.Range(0, 3).Select(i => Game.Pad(i).Position));
	}

	[Fact]
	public void TheFireButtonsFireTheSelectedPad()
	{
		Game.Race();
		ShipController player = Game.Player;
		// The asserts below show the weapons by id: 1 laser bolt, 3 mine, 5 repair to 100 health,
		// 7 speed multiplier near 6, 9 rocket, 11 EMP, 13 shield.
		player.LaserCounter = 10;
		Game.FireFront(1);
		Assert.Equal(1, Game.Count("Laser(Clone)"));
		// A laser shot costs one from LaserCounter and leaves weapon 1 on the pad.
		Assert.Equal(9, player.LaserCounter);
		Assert.Equal(1, Game.Pad(1).WeaponID);
		Game.FireBack(1);
		// The bolt fired backward is child 1 of LaserClones and moves with MoveDirectionz -4.
		Assert.Equal(-4, player.LaserClones.GetChild(1).GetComponent<LaserScript>().MoveDirectionz);
		Game.FireFront(3);
		Assert.Equal(1, Game.Count("Mine(Clone)"));
		player.ShipHealth = 40;
		Game.FireFront(5);
		Assert.Equal(100, player.ShipHealth);
		Assert.True(player.RepairSystem.gameObject.activeSelf);
		Game.FireFront(7);
		Game.Frames(1);
		Assert.InRange(player.SpeedMultiplier, 5.9f, 6);
		Game.FireFront(9);
		Assert.Equal(1, Game.Count("Rocket(Clone)"));
		Game.FireFront(11);
		Assert.Equal(1, Game.Count("EMP(Clone)"));
		Game.FireFront(13);
		Game.Frames(1);
		Assert.True(player.ShieldOn);
		// After the shield, the pad is empty again.
		Assert.Equal(0, Game.Pad(1).WeaponID);
	}

	[Fact]
	public void FiringAnEmptyPadDoesNothing()
	{
		Game.Race();
		// Weapon 0 fired front and back spawns neither a laser bolt nor an EMP.
		Game.FireFront(0);
		Game.FireBack(0);
		Assert.Equal(0, Game.Player.LaserClones.childCount);
		Assert.Equal(0, Game.Player.EMPClones.childCount);
	}

	[Fact]
	public void ALaserBoltHitsTheShipAheadAndScores()
	{
		Game.Race();
		ShipController target = Game.Ship(1);
		float x = Game.Player.transform.position.x;
		// The target is placed in the player's lane, 45.5 units ahead (8 + 37.5).
		Game.Place(target, x, 8 + 37.5f);
		Game.FireFront(1);
		Game.Frames(30);
		// One hit: 100 - 2 = 98 health, the bolt is gone, one spark has spawned and the score has
		// risen by 2.
		Assert.Equal(98, target.ShipHealth);
		Assert.Equal(0, Game.Count("Laser(Clone)"));
		Assert.Equal(1, Game.Count("Spark(Clone)"));
		Assert.Equal("SCORE: 2", Game.Text(Game.Engine.ScoreText));
		// The bolt gains 6 a frame on the ship: it hits wherever the ship stands between two frames.
		for (int i = 1; i < 6; i++) {
			Game.Place(target, x, 8 + 37.5f + i);
			Game.FireFront(1);
			Game.Frames(30);
		}
		// Five more hits of 2 each: 98 - 10 = 88.
		Assert.Equal(88, target.ShipHealth);
		// A bolt that hits nothing is removed 300 units from the camera.
		Game.Place(target, x, -200);
		Game.FireFront(1);
		GameObject bolt = Game.Player.LaserClones.GetChild(Game.Player.LaserClones.childCount - 1).gameObject;
		Game.Frames(60);
		Assert.False(bolt.activeInHierarchy);
	}

	[Fact]
	public void ARocketHomesOnTheShipAheadRaisingItsAlertAndTakes20()
	{
		Game.Race();
		ShipController target = Game.Ship(1);
		// Placed at x 30 and 150 ahead, ship 1 becomes the player's EnemyTarget after one frame.
		Game.Place(target, 30, 150);
		Game.Frames(1);
		Assert.Same(target.transform.parent, Game.Player.EnemyTarget);
		Game.FireFront(9);
		Game.Frames(2);
		Assert.True(target.InComingAlert);
		// Two frames after launch the target shows the alert, with the rocket between 100 and 150
		// units away.
		Assert.InRange(target.RocketDistance, 100, 150);
		Game.Frames(40);
		// A rocket hit costs 20 health and scores 30, and it clears both the alert and
		// IncomingRocket.
		Assert.Equal(80, target.ShipHealth);
		Assert.False(target.InComingAlert);
		Assert.Null(target.IncomingRocket);
		Assert.Equal(0, Game.Count("Rocket(Clone)"));
		Assert.Equal("SCORE: 30", Game.Text(Game.Engine.ScoreText));
	}

	[Fact]
	public void ARearRocketHitsTheShipBehind()
	{
		Game.Race();
		ShipController behind = Game.Ship(1);
		// Ship 1 is 60 behind in the player's lane. The rocket fired backward reaches it within 20
		// frames and takes 20.
		Game.Place(behind, Game.Player.transform.position.x, -60);
		Game.FireBack(9);
		Game.Frames(20);
		Assert.Equal(80, behind.ShipHealth);
	}

	[Fact]
	public void AnEmpFreezesTheIncomingRocketAndClearsTheAlert()
	{
		Game.Race();
		ShipController player = Game.Player;
		ShipController shooter = Game.Ship(1);
		Game.Place(shooter, 0, -120);
		shooter.EnemyTarget = Game.Engine.CurrentPlayerShip;
		// ShootRocket(true) launches from the ship 120 behind at the player's root. The player's
		// RocketCanvas then shows the distance as text, between RocketDistance and 100.
		shooter.ShootRocket(true);
		Game.Frames(3);
		Assert.True(player.RocketCanvas.gameObject.activeSelf);
		Assert.InRange(int.Parse(Game.Text(player.RocketCanvas.GetChild(0))), player.RocketDistance, 100);
		// The EMP removes the rocket within two frames and clears the alert, and the player takes
		// no damage.
		Game.FireFront(11);
		Game.Frames(2);
		Assert.Equal(0, Game.Count("Rocket(Clone)"));
		Assert.False(player.InComingAlert);
		Assert.False(player.RocketCanvas.gameObject.activeSelf);
		Assert.Equal(100, player.ShipHealth);
	}

	[Fact]
	public void ALaserDestroysARocketAndAMine()
	{
		Game.Race();
		// A bolt moves 10.8 a frame and sees 3 past its next step.
		Vector3 gun = Game.Player.Gun.position;
		// The rocket stands still 4.8 + 54 + 3.5 ahead of the gun. 4.8 is one frame of the ship's
		// travel and 54 is five bolt steps of 10.8.
		var rocket = (Transform)Object.Instantiate(Game.Player.Rocket, new Vector3(gun.x, 0, gun.z + 4.8f + 54 + 3.5f), Quaternion.identity);
		rocket.GetComponent<RocketAI>().Speed = 0;
		Game.FireFront(1);
		Game.Frames(6);
		Assert.Equal(0, Game.Count("Rocket(Clone)"));
		gun = Game.Player.Gun.position;
		// The mine lies 108, ten bolt steps, past the ship's next frame, so 11 frames are run.
		Object.Instantiate(Game.Player.Mine, new Vector3(gun.x, 0, gun.z + 4.8f + 108 + 4.5f), Quaternion.identity);
		Game.FireFront(1);
		Game.Frames(11);
		Assert.Equal(0, Game.Count("Mine(Clone)"));
		Assert.Equal(0, Game.Count("Laser(Clone)"));
	}

	[Fact]
	public void AShipRunningIntoAMineLoses15AndTheMineIsGone()
	{
		Game.Race();
		ShipController behind = Game.Ship(1);
		Game.Place(behind, Game.Player.transform.position.x, -80);
		// A mine dropped behind does not hurt the player. Ship 1, 80 behind in the same lane, runs
		// into it: 100 - 15 = 85, and the score reaches 20.
		Game.FireBack(3);
		Assert.Equal(100, Game.Player.ShipHealth);
		Game.Frames(30);
		Assert.Equal(85, behind.ShipHealth);
		Assert.Equal(0, Game.Count("Mine(Clone)"));
		Assert.Equal("SCORE: 20", Game.Text(Game.Engine.ScoreText));
	}

	[Fact]
	public void AnAiShipLaysAMineAtAPerkRowOnlyOnce()
	{
		Game.Race();
		ShipController ai = Game.Ship(1);
		// Slot 0 holds a mine. Every door of rows 0 and 1 is renamed door, so the rows hand out no
		// new perk.
		ai.CurrentPerks = new[] { 3, 0, 0 };
		for (int r = 0; r < 2; r++) {
			Transform row = Game.Engine.RowHolder.GetChild(r);
			for (int i = 0; i < 3; i++) row.GetChild(i).GetChild(0).name = "door";
			// Place measures dz from the player's z, so subtracting that z puts the AI root 10
			// units before row r.
			Game.Place(ai, 0, row.position.z - 10 - Game.Engine.CurrentPlayerShip.position.z);
			Game.Frames(5);
		}
		// The AI passes two perk rows but lays only one mine.
		Assert.Equal(1, Game.Count("Mine(Clone)"));
	}

	[Fact]
	public void DamageDependsOnTheAmountAndAShieldBlocksIt()
	{
		Game.Race();
		ShipController player = Game.Player;
		Transform camera = Game.Engine.MainCamera;
		// Worked through: 2 damage gives speed 3.9 and lifts the camera to 2. Then 20 drops speed
		// to 1, lifts the camera to 5 and slows the ship for 2 s. Then 15 sets the height to 3
		// with a 1.5 s slow, and 17 shifts the camera 2 sideways. Health ends at 100 - 2 - 20 - 15
		// - 17 = 46.
		player.ApplyDamage(2);
		Assert.Equal(98, player.ShipHealth);
		Assert.Equal(3.9f, player.SpeedMultiplier, 3);
		Assert.Equal(2, camera.position.y);
		player.ApplyDamage(20);
		Assert.Equal(1, player.SpeedMultiplier);
		Assert.Equal(5, camera.position.y);
		Assert.Equal(Time.time + 2, player.SlowTimer, 3);
		player.ApplyDamage(15);
		Assert.Equal(3, camera.position.y);
		Assert.Equal(Time.time + 1.5f, player.SlowTimer, 3);
		float x = camera.position.x;
		player.ApplyDamage(17);
		Assert.Equal(x + 2, camera.position.x, 3);
		Assert.Equal(46, player.ShipHealth);
		Game.Frames(60);
		Assert.True(camera.position.y > 5);
		// A ShieldTimer 7 s ahead turns the shield on within the next frame, and the 20 damage
		// after that is blocked.
		player.ShieldTimer = Time.time + 7;
		Game.Frames(1);
		player.ApplyDamage(20);
		Assert.Equal(46, player.ShipHealth);
	}

	[Fact]
	public void AnAiShipHitByALaserSpendsItsShieldAndFiresBack()
	{
		Game.Race();
		ShipController ai = Game.Ship(1);
		ai.CurrentPerks = new[] { 1, 13, 0 };
		// Hit while holding laser and shield, the AI spends the shield and turns its laser on. The
		// next hit uses up the laser perk as well.
		ai.ApplyDamage(3);
		Assert.True(ai.ShieldTimer > Time.time);
		Assert.True(ai.LaserActive);
		Assert.Equal(new[] { 1, 0, 0 }, ai.CurrentPerks);
		ai.ApplyDamage(2);
		Assert.Equal(new[] { 0, 0, 0 }, ai.CurrentPerks);
		ai.CurrentPerks = new[] { 9, 0, 0 };
		// With a rocket or a mine in slot 0, a hit fires it back at once: first one Rocket clone,
		// then one Mine clone, and the slots end empty.
		ai.ApplyDamage(3);
		Assert.Equal(1, Game.Count("Rocket(Clone)"));
		ai.CurrentPerks = new[] { 3, 0, 0 };
		ai.ApplyDamage(3);
		Assert.Equal(1, Game.Count("Mine(Clone)"));
		Assert.Equal(new[] { 0, 0, 0 }, ai.CurrentPerks);
	}

	[Fact]
	public void AnEmpDamagesShipsNearbyAndMakesThemFlicker()
	{
		Game.Race();
		ShipController near = Game.Ship(1);
		// Ship 1, 10 to the side and 20 ahead, is caught by the EMP: 17 damage (83 left), speed
		// 2.5 and a score of 15. Ship 2 keeps its Diffuse shader.
		Game.Place(near, Game.Player.transform.position.x + 10, 20);
		Game.FireFront(11);
		Assert.Equal(83, near.ShipHealth);
		Assert.Equal(2.5f, near.SpeedMultiplier);
		Game.Frames(6);
		Assert.Equal("Custom/Electric", near.renderer.materials[0].shader.name);
		Assert.Equal("Diffuse", Game.Ship(2).renderer.materials[0].shader.name);
		// After 50 more frames the flicker is over: the second material is back to Diffuse and
		// white.
		Game.Frames(50);
		Assert.Equal("Diffuse", near.renderer.materials[1].shader.name);
		Assert.True(near.renderer.materials[1].color == Color.white);
		Assert.Equal("SCORE: 15", Game.Text(Game.Engine.ScoreText));
	}

	[Fact]
	public void AShipBelowOneHealthIsWreckedAndThePlayersWreckShowsTheEndScreen()
	{
		Game.Race();
		// Health 0 is below 1, so within one frame the AI's root is deactivated and an explosion
		// spawns. The end screen waits for the player's wreck.
		Game.Ship(1).ShipHealth = 0;
		Game.Frames(1);
		Assert.False(Game.Ship(1).transform.parent.gameObject.activeSelf);
		Assert.Equal(1, Game.Count("Explosion(Clone)"));
		Assert.False(Game.Engine.EndScreen.gameObject.activeSelf);
		Game.Player.ShipHealth = 0;
		Game.Frames(1);
		Assert.True(Game.Engine.EndScreen.gameObject.activeSelf);
	}

	[Fact]
	public void AnAiShipSteersToItsPriorityPerkDoor()
	{
		Game.Race();
		ShipController ai = Game.Ship(2);
		Transform row = Game.Engine.RowHolder.GetChild(0);
		// Door 0 carries perk 1 and the other two carry perk 11. Asked for a fresh objective, the
		// AI heads for door 0's x of -40.
		for (int i = 0; i < 3; i++) row.GetChild(i).GetChild(0).name = i == 0 ? "1" : "11";
		Game.Place(ai, 30, -40);
		ai.isObjectiveSet = false;
		Game.Frames(1);
		Assert.Equal(-40, ai.DestinationTarget.x);
		// Steering from x 30 toward -40 gives an input of -0.3. Thirty frames later the ship has
		// moved more than 20 units left.
		Assert.Equal(-0.3f, ai.Xinput);
		Game.Frames(30);
		Assert.True(ai.transform.position.x < 30 - 20);
	}

	[Fact]
	public void AnAiShipLinesUpWithTheShipAheadAndFiresItsLaser()
	{
		Game.Race();
		ShipController ai = Game.Ship(1);
		Game.Place(ai, Game.Player.transform.position.x + 5, -60);
		ai.CurrentPerks = new[] { 1, 0, 0 };
		ai.LaserCounter = 10;
		ai.isObjectiveSet = false;
		// Starting 5 to the side and 60 behind, the AI closes to within 1 of the player's x in 60
		// frames and fires at least one laser.
		Game.Frames(60);
		Assert.InRange(ai.LaserCounter, 0, 9);
		Assert.InRange(ai.transform.position.x - Game.Player.transform.position.x, -1, 1);
	}

	[Fact]
	public void AnAiShipDefendsAgainstACloseRocketAndUsesNitroToCatchUp()
	{
		Game.Race();
		ShipController ai = Game.Ship(3);
		Game.Place(ai, 0, 150);
		ai.CurrentPerks = new[] { 0, 13, 0 };
		Game.Player.EnemyTarget = ai.transform.parent;
		Game.FireFront(9);
		// Twelve frames after launch the AI has raised its shield and spent perk 13. The rocket is
		// gone by frame 32 and the ship is unhurt.
		Game.Frames(12);
		Assert.True(ai.ShieldOn);
		Assert.Equal(new[] { 0, 0, 0 }, ai.CurrentPerks);
		Game.Frames(20);
		Assert.Equal(0, Game.Count("Rocket(Clone)"));
		Assert.Equal(100, ai.ShipHealth);
		// Put 600 behind, the AI starts its nitro within one frame and reaches a speed near 6 on
		// the next.
		Game.Place(ai, 0, -600);
		Game.Frames(1);
		Assert.True(ai.NitroTimer > Time.time);
		Game.Frames(1);
		Assert.InRange(ai.SpeedMultiplier, 5.9f, 6);
	}

	[Fact]
	public void OvertakingSwapsPositionsAndTheMarkerShowsTheRocketTarget()
	{
		Game.Race();
		ShipController player = Game.Player, second = Game.Ship(1);
		// Ship 1, placed 100 ahead, takes position 1. The player drops to 2 and targets it, and
		// ship 1 has the player as its BackTarget.
		Game.Place(second, 30, 100);
		Game.Frames(2);
		Assert.Equal(2, player.ShipPosition);
		Assert.Equal(1, second.ShipPosition);
		Assert.Same(second.transform.parent, player.EnemyTarget);
		Assert.Same(player.transform.parent, second.BackTarget);
		Assert.Equal("POS 2 / 6", Game.Text(player.PosText));
		Game.Pad(1).WeaponID = 9;
		Game.Frames(1);
		// Child 1 of the target's root is the marker: it shows while the selected pad holds a
		// rocket and hides for a laser.
		Assert.True(player.EnemyTarget.GetChild(1).gameObject.activeSelf);
		Game.Pad(1).WeaponID = 1;
		Game.Frames(1);
		Assert.False(player.EnemyTarget.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void HitsOfTheSameWeaponComboWhileThePopupShowsAndShieldedTargetsGiveNothing()
	{
		Game.Race();
		GameEngine engine = Game.Engine;
		Transform player = Game.Player.transform, target = Game.Ship(1).transform;
		// Two laser hits in a row give 2 and then 4 for the combo, so SCORE is 6. A mine then adds
		// 20 (26 in all). The AI's laser on the player and a rocket on a shielded ship add
		// nothing.
		engine.ReportHit("laser", player, target);
		Game.Frames(1);
		engine.ReportHit("laser", player, target);
		Game.Frames(1);
		Assert.Equal("SCORE: 6", Game.Text(engine.ScoreText));
		Assert.Equal("LASER Hit", Game.Text(engine.HitPointBG.GetChild(0)));
		Assert.Equal("+4 points", Game.Text(engine.HitPointBG.GetChild(0).GetChild(0)));
		engine.ReportHit("mine", player, target);
		engine.ReportHit("laser", target, player);
		Game.Ship(1).ShieldOn = true;
		engine.ReportHit("rocket", player, target);
		Assert.Equal(26, engine.Scorez);
		// After 160 frames (3.2 s) the popup is hidden, so the next mine starts fresh at 20
		// points.
		Game.Frames(160);
		Assert.False(engine.HitPointBG.gameObject.activeSelf);
		Game.Ship(1).ShieldOn = false;
		engine.ReportHit("mine", player, target);
		Assert.Equal(20, engine.Points);
	}

	[Fact]
	public void CrossingTheFinishShowsTheEndScreenWithPositionTimeAndBonus()
	{
		Game.Race();
		// With Race's own frame, 50 frames have run (1 s) before the finish is crossed in the next
		// two. So the time reads 00:01, and first place earns 1000.
		Game.Frames(49);
		Game.Player.transform.parent.position = new Vector3(0, 0, Game.Engine.EndPoint.z - 10);
		Game.Frames(2);
		Assert.True(Game.Engine.EndScreen.gameObject.activeSelf);
		Assert.Equal("YOU FINISHED IN POSITION 1", Game.Text(Game.Engine.RewardText));
		Assert.Equal("00:01", Game.Text(Game.Engine.FtimeText));
		Assert.Equal("1000", Game.Text(Game.Engine.FscoreText));
	}

	[Fact]
	public void TheFinishBonusIsForTheFirstThreePlacesAndOnlyThePlayer()
	{
		Game.Race();
		GameEngine engine = Game.Engine;
		int[] bonus = new int[5];
		for (int position = 1; position <= 5; position++)
		{
			int before = engine.Scorez;
			// Called for positions 1 to 5, the bonus is 1000, 500, 300, 0 and 0, 1800 in all. An
			// AI ship finishing first adds nothing.
			engine.EndGame(engine.CurrentPlayerShip, position, 0, "");
			bonus[position - 1] = engine.Scorez - before;
		}
		Assert.Equal(new[] { 1000, 500, 300, 0, 0 }, bonus);
		engine.EndGame(engine.AIShips.GetChild(1), 1, 0, "");
		Assert.Equal(1800, engine.Scorez);
	}

	[Fact]
	public void PauseResumeRestartAndBackToTheMenu()
	{
		Game.Race();
		Transform player = Game.Engine.CurrentPlayerShip;
		// While paused, 10 frames leave the player's z unchanged, and the pause panel is shown.
		Assert.True(Program.Press("pause"));
		float z = player.position.z;
		Game.Frames(10);
		Assert.Equal(z, player.position.z);
		Assert.True(Game.Engine.PausePanel.gameObject.activeSelf);
		Assert.True(Game.Player.isGamePaused);
		Program.Press("resume");
		Game.Frames(10);
		Assert.True(player.position.z > z);
		GameEngine before = Game.Engine;
		// Restart rebuilds level 1: after two frames the scene holds a different GameEngine.
		Program.Press("restart");
		Game.Frames(2);
		Assert.NotSame(before, Game.Engine);
		Assert.Equal(1, Application.loadedLevel);
		// Both menu and gameplay-menu return to level 0, whose scene holds a HangerScript.
		Program.Press("menu");
		Game.Frames(1);
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Scenes.Find<HangerScript>());
		Game.Race();
		Program.Press("gameplay-menu");
		Game.Frames(1);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheGateOpensForAShipAndADoorSlowsAShipThatTouchesIt()
	{
		Game.Race();
		Transform gate = Game.Engine.MiniShipHolder.GetChild(0).GetChild(0);
		GateController controller = gate.GetComponent<GateController>();
		ShipController ship = Game.Ship(1);
		// Ship 1's root is set 3 units before the gate's left door. In one frame the gate opens,
		// and the ship touching the door drops to speed 1 with a slow timer running.
		ship.transform.parent.position = controller.LeftDoor.position - new Vector3(0, 0, 3);
		Game.Frames(1);
		Assert.Equal("open", controller.GateFunction);
		Assert.Equal(1, ship.SpeedMultiplier);
		Assert.True(ship.SlowTimer > Time.time);
		float x = controller.LeftDoor.localPosition.x;
		Game.Frames(20);
		// Over 20 frames the doors slide apart: the left one more than 1 to the left, the right
		// one past 41.96.
		Assert.True(controller.LeftDoor.localPosition.x < x - 1);
		Assert.True(controller.RightDoor.localPosition.x > 40.96f + 1);
	}

	[Fact]
	public void LightningReshapesItsLineEveryTenthOfASecond()
	{
		Game.Race();
		LineRenderer line = Game.Engine.MiniShipHolder.GetChild(1).GetChild(0).GetComponent<LineRenderer>();
		// The line has 10 points, each with z within ±0.5, and the last at x 9.
		Vector3[] first = line.points.ToArray();
		Assert.Equal(10, first.Length);
		Assert.All(first, p => Assert.InRange(p.z, -0.5f, 0.5f));
		// One frame is 0.02 s, short of 0.1 s, so the points stay. Five more frames make 0.12 s,
		// and the line is reshaped.
		Game.Frames(1);
		Assert.Equal(first, line.points);
		Game.Frames(5);
		Assert.NotEqual(first, line.points);
		Assert.Equal(9, line.points[9].x);
	}
}
