/*
 * Drives the game's scripts through a test harness that loads scenes, steps frames, presses named
 * buttons and clicks screen points, then checks component state. The hangar test walks three ships
 * through spawn, next, previous and rotate, checks the "selectedship" preference and clone counts,
 * and confirms that scene 1 spawns the saved ship. The other tests cover easing in SmoothFollow2D
 * and testScript, time-string formatting, and AIController steering, pickups and fire-button
 * weapons, using a hierarchy that OldDriver builds by hand.
 */
using UnityEngine;
using Xunit;

public class ScriptTests
{
	[Fact]
	public void TheHangarSpawnsCyclesRotatesAndSavesTheShipThatTheRaceUses()
	{
		// Resets the saved choice so the hangar starts on the first ship whatever an earlier run
		// stored.
		PlayerPrefs.SetInt("selectedship", 0);
		Game.Load(0);
		Game.Frames(1);
		HangerScript hanger = Scenes.Find<HangerScript>();
		MenuScript menu = Scenes.Find<MenuScript>();
		Program.Press("spawn");
		Assert.StartsWith("ARROW", Game.Text(menu.PropertiesText));
		Game.Frames(2);
		Transform first = hanger.CurrentShip;
		Program.Press("next");
		// The outgoing ship's child gets status "exit" as soon as next is pressed.
		Assert.Equal("exit", first.GetChild(0).GetComponent<ShipHangerScript>().status);
		Assert.StartsWith("BISON", Game.Text(menu.PropertiesText));
		// This press comes before any frames have run, and the index stays 1.
		Program.Press("next");
		Assert.Equal(1, hanger.CurrentIndex);
		Game.Frames(100);
		Program.Press("next");
		Assert.Equal(2, PlayerPrefs.GetInt("selectedship"));
		// Two clones are present: the outgoing ship and the incoming one.
		Assert.Equal(2, hanger.ShipClones.childCount);
		Game.Frames(100);
		Program.Press("next");
		// Cycling wraps: next from 2 gives 0, and previous from 0 gives 2.
		Assert.Equal(0, hanger.CurrentIndex);
		Program.Press("previous");
		Assert.Equal(2, hanger.CurrentIndex);
		Program.Press("rotate");
		ShipHangerScript spin = hanger.CurrentShip.GetChild(0).GetComponent<ShipHangerScript>();
		Assert.Equal("rotate", spin.status);
		Game.Frames(30);
		// Thirty frames into a rotate the ship's yaw reads 180 degrees, and by 100 frames its
		// status is cleared.
		Assert.Equal(180, spin.transform.eulerAngles.y, 0);
		Game.Frames(70);
		Assert.Equal("", spin.status);
		Program.Press("next");
		Assert.Equal(0, hanger.CurrentIndex);
		Game.Frames(100);
		Program.Press("previous");
		Program.Press("previous");
		// From 0, two previous presses go 0 → 2 → 1, and each move saves the new index.
		Assert.Equal(1, hanger.CurrentIndex);
		Assert.Equal(1, PlayerPrefs.GetInt("selectedship"));
		Game.Frames(100);
		Assert.Equal(1, hanger.ShipClones.childCount);
		Game.Load(1);
		Game.Frames(1);
		// Scene 1 spawns Ship1, which matches the saved index of 1.
		Assert.Equal("Ship1(Clone)", Game.Engine.CurrentPlayerShip.name);
	}

	[Fact]
	public void SmoothFollow2DEasesTowardItsTargetOnXAndY()
	{
		Game.Load(0);
		var follower = new GameObject("Follower").AddComponent<SmoothFollow2D>();
		follower.transform.position = new Vector3(0, 0, 5);
		follower.target = new GameObject("Target").transform;
		follower.target.position = new Vector3(10, -10, 0);
		Game.Frames(10);
		Vector3 p = follower.transform.position;
		Assert.InRange(p.x, 1, 9);
		// Both offsets to the target are 10, so after equal easing y mirrors x.
		Assert.Equal(-p.x, p.y, 3);
		Game.Frames(200);
		Assert.Equal(10, follower.transform.position.x, 2);
		Assert.Equal(-10, follower.transform.position.y, 2);
		// Only x and y follow the target; z keeps its starting 5.
		Assert.Equal(5, follower.transform.position.z);
	}

	[Fact]
	public void TestScriptEasesItsHeightTo20()
	{
		Game.Load(0);
		var script = new GameObject("Test").AddComponent<testScript>();
		script.transform.position = new Vector3(3, 0, 4);
		Game.Frames(60);
		Assert.InRange(script.transform.position.y, 1, 19);
		Game.Frames(1000);
		Assert.InRange(script.transform.position.y, 19.9f, 20);
		Assert.Equal(3, script.transform.position.x);
	}

	[Fact]
	public void ReturnStringTimeFormatsSecondsMinutesAndHours()
	{
		var ship = new GameObject("SpaceShip").AddComponent<ShipController>();
		Assert.Equal("00:07", ship.ReturnStringTime(7));
		Assert.Equal("01:15", ship.ReturnStringTime(75));
		// 3725 seconds is 1 h 2 min 5 s, so hours show unpadded while minutes and seconds keep two
		// digits.
		Assert.Equal("1:02:05", ship.ReturnStringTime(3725));
	}

	/// <summary>
	/// Builds a driver under a parent "Old" with life-bar sprites ordered full to empty, three
	/// inactive pads with the middle one selected, and one row of sectors at x -40, 0 and 40 whose
	/// perks are named "5", "5" and "3".
	/// </summary>
	static AIController OldDriver(out Transform pads)
	{
		Game.Load(0);
		GameObject root = new GameObject("Old");
		AIController driver = new GameObject("Ship").AddComponent<AIController>();
		driver.transform.parent = root.transform;
		driver.LifeBar = new GameObject("LifeBar").transform;
		driver.LifeBar.gameObject.AddComponent<SpriteRenderer>();
		driver.LifeBarz = new[] { new Sprite { name = "full" }, new Sprite { name = "75" }, new Sprite { name = "50" }, new Sprite { name = "25" }, new Sprite { name = "empty" } };
		driver.Shield = new GameObject("Shield").transform;
		driver.SpeedWaves = new GameObject("SpeedWaves").transform;
		pads = new GameObject("Pads").transform;
		for (int i = 0; i < 3; i++)
			new GameObject("Pad").AddComponent<WeaponPadScript>().transform.parent = pads;
		pads.gameObject.SetActive(false);
		driver.Pads = pads;
		driver.SelectedPad = pads.GetChild(1);
		driver.RowHolder = new GameObject("RowHolder").transform;
		GameObject row = new GameObject("PerkHolder");
		row.transform.parent = driver.RowHolder;
		for (int i = 0; i < 3; i++)
		{
			GameObject lane = new GameObject("sector" + i);
			lane.transform.parent = row.transform;
			lane.transform.position = new Vector3(-40 + 40 * i, 0, 100);
			GameObject perk = new GameObject(i == 2 ? "3" : "5");
			perk.transform.parent = lane.transform;
			perk.transform.localPosition = Vector3.zero;
		}
		return driver;
	}

	[Fact]
	public void TheOlderDriverSteersToPerk3AndPicksUpIntoItsPads()
	{
		AIController driver = OldDriver(out Transform pads);
		Game.Frames(1);
		// The driver aims at the sector holding perk "3", at x 40, and steers with an input of
		// 0.2.
		Assert.Equal(40, driver.DestinationTarget.x);
		Assert.Equal(0.2f, driver.Xinput);
		Assert.Equal("full", driver.LifeBar.GetComponent<SpriteRenderer>().sprite.name);
		Game.Frames(20);
		Assert.Equal(8.4f, driver.transform.parent.position.x, 1);
		// A collider named "7" under a "sector" parent is a pickup; its name ends up as the first
		// pad's WeaponID.
		var door = new GameObject("7");
		door.transform.parent = new GameObject("sector9").transform;
		door.AddComponent<Collider>();
		driver.gameObject.AddComponent<Collider>();
		door.transform.position = driver.transform.position;
		Game.Frames(1);
		Assert.Equal(7, pads.GetChild(0).GetComponent<WeaponPadScript>().WeaponID);
		// Past the last row it keeps steering to its last destination.
		new GameObject("PerkHolder").AddComponent<Collider>().transform.position = driver.transform.position;
		Game.Frames(1);
		// Touching a "PerkHolder" collider advances the row count.
		Assert.Equal(1, driver.CurrentRow);
		float x = driver.transform.parent.position.x;
		Game.Frames(4);
		Assert.True(driver.transform.parent.position.x > x);
	}

	[Fact]
	public void TheOlderDriversFireButtonFiresNitroAndShieldAndTheLifeBarShowsHealth()
	{
		AIController driver = OldDriver(out Transform pads);
		// With AI off, the clicks act as the player's fire button.
		driver.isDriverAI = false;
		WeaponPadScript pad = pads.GetChild(1).GetComponent<WeaponPadScript>();
		Game.Click(650, 340);
		pad.WeaponID = 7;
		Game.Click(650, 340);
		// The first click fires an empty pad (ID 0), and health stays at 100.
		Assert.Equal(100, driver.ShipHealth);
		Assert.Equal(0, pad.WeaponID);
		Game.Frames(1);
		// Weapon 7 empties its pad, sets the speed multiplier to 5 and shows the speed waves.
		Assert.Equal(5, driver.SpeedMultiplier);
		Assert.True(driver.SpeedWaves.gameObject.activeSelf);
		pad.WeaponID = 13;
		Game.Click(650, 340);
		Game.Frames(1);
		Assert.True(driver.ShieldOn);
		driver.ShipHealth = 50;
		Game.Frames(1);
		// Health 50 selects the "50" sprite.
		Assert.Equal("50", driver.LifeBar.GetComponent<SpriteRenderer>().sprite.name);
	}
}
