using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's levels and runs frames through the stand-in's loop.</summary>
static class Game
{
	public static GameEngine Engine { get { return Scenes.Find<GameEngine>(); } }
	/// <summary>
	/// The player's ShipController sits on the first child of the root that CurrentPlayerShip
	/// holds.
	/// </summary>
	public static ShipController Player { get { return Engine.CurrentPlayerShip.GetChild(0).GetComponent<ShipController>(); } }
	/// <summary>The ship in starting slot i + 1: slot 1 is the player's.</summary>
	public static ShipController Ship(int i) { return Engine.AIShips.GetChild(i).GetChild(0).GetComponent<ShipController>(); }
	public static WeaponPadScript Pad(int i) { return Engine.Pads.GetChild(i).GetComponent<WeaponPadScript>(); }

	public static void Load(int level)
	{
		// Clears what an earlier test may have left in the static fields, and sets Random's seed
		// to the same 7 for every test.
		Scenes.Register();
		Time.timeScale = 1;
		Application.targetFrameRate = 0;
		Input.acceleration = Vector3.zero;
		Input.touches = new Touch[0];
		GUI.pendingClick = null;
		UnityEngine.Random.seed = 7;
		UnityEngine.Engine.Load(level);
	}

	public static void Race(int ship = 0)
	{
		PlayerPrefs.SetInt("selectedship", ship);
		Load(1);
		// This one frame runs Awake and Start for the freshly built scene's scripts.
		Frames(1);
	}

	public static void Frames(int n) { for (int i = 0; i < n; i++) UnityEngine.Engine.Frame(); }
	public static void Click(float x, float y) { GUI.pendingClick = new Vector2(x, y); Frames(1); }
	public static void FireFront(int weapon) { Pad(1).WeaponID = weapon; Click(700, 300); }
	public static void FireBack(int weapon) { Pad(1).WeaponID = weapon; Click(700, 420); }

	public static void Touch(float x, float y)
	{
		// The finger stays down for one frame as Stationary and is then lifted.
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Stationary } };
		Frames(1);
		Input.touches = new Touch[0];
	}

	/// <summary>Moves a ship's root to a point on the track, relative to the player's ship; an AI ship holds its lane.</summary>
	public static void Place(ShipController ship, float x, float dz)
	{
		ship.transform.parent.position = new Vector3(x, 0, Engine.CurrentPlayerShip.position.z + dz);
		ship.DestinationTarget = new Vector3(x, 0, 0);
		ship.isObjectiveSet = true;
		ship.ScriptRepeatTimer = float.MaxValue;
	}

	/// <summary>
	/// Only active objects count, so deactivated clones are left out.
	/// </summary>
	public static int Count(string name) { return UnityEngine.Engine.Objects().Count(o => o.name == name && o.activeInHierarchy); }
	public static string Text(Transform t) { return t.GetComponent<Text>().text; }
}
