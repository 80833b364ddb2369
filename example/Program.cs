/*
 * Drives the game from standard input. It registers the two scene builders, sets an 800 by 480
 * screen and loads a level, then reads one command per line until input ends. Run splits each line
 * on spaces and checks the first word and its argument count against Arguments. It parses numbers
 * with the invariant culture, then passes the command to Engine (frames, load), to the input state
 * (tilt, touch, release, click), to Press or to Show. Press and Show look objects up at call time,
 * so they see whichever level is loaded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads level 0 (or level 1 with the argument "race") and takes one
/// command a line from standard input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Screen.width = 800;
		Screen.height = 480;
		Engine.Load(args.Contains("race") ? 1 : 0);
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	}

	/// <summary>
	/// Argument count per command. A first word that is missing here is reported as unknown, and
	/// any other count is refused before anything is parsed.
	/// </summary>
	static readonly Dictionary<string, int> Arguments = new Dictionary<string, int>
	{
		["frames"] = 1, ["tilt"] = 1, ["touch"] = 2, ["release"] = 0, ["click"] = 2, ["button"] = 1, ["load"] = 1, ["show"] = 0
	};

	static void Run(string[] words)
	{
		if (words.Length == 0) return;
		if (!Arguments.TryGetValue(words[0], out int needed)) { Console.WriteLine("unknown command: " + words[0]); return; }
		if (words.Length - 1 != needed) { Console.WriteLine(words[0] + " takes " + needed + " argument(s)"); return; }
		float[] n = new float[needed];
		// button takes a name rather than a number, so parsing is skipped for it and its single
		// slot in n stays zero and unread.
		for (int i = 0; i < needed && words[0] != "button"; i++)
			if (!float.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i])) { Console.WriteLine(words[0] + ": " + words[i + 1] + " is not a number"); return; }
		// Only exactly 0 or 1 passes, so "load 1.5" is refused instead of being cut to 1 by the
		// cast below.
		if (words[0] == "load" && (n[0] != 0 && n[0] != 1)) { Console.WriteLine("load: there are levels 0 and 1"); return; }
		switch (words[0])
		{
			// The float count is compared against an int counter: "frames 2.5" runs at i = 0, 1
			// and 2, so three frames. Zero or a negative count runs none.
			case "frames": for (int i = 0; i < n[0]; i++) Engine.Frame(); break;
			case "tilt": Input.acceleration = new Vector3(n[0], 0, 0); break;
			// The touch stays held across frames until release, or another touch, replaces the
			// array.
			case "touch": Input.touches = new[] { new Touch { position = new Vector2(n[0], n[1]), phase = TouchPhase.Stationary } }; break;
			case "release": Input.touches = new Touch[0]; break;
			case "click": GUI.pendingClick = new Vector2(n[0], n[1]); break;
			case "load": Engine.Load((int)n[0]); break;
			case "button": if (!Press(words[1])) Console.WriteLine("button: no " + words[1] + " button on this screen"); break;
			case "show": Show(); break;
		}
	}

	/// <summary>The scene's uGUI buttons, each wired to the method that its onClick calls.</summary>
	public static bool Press(string name)
	{
		var hanger = Scenes.Find<HangerScript>();
		var engine = Scenes.Find<GameEngine>();
		// A name gets an action only when its script exists in the loaded level: hangar buttons
		// need level 0's HangerScript and the rest need level 1's GameEngine. Otherwise action is
		// null and Press returns false.
		Action action = name switch
		{
			"spawn" when hanger != null => hanger.SpawnShip,
			"next" when hanger != null => hanger.NextShip,
			"previous" when hanger != null => hanger.PreviousShip,
			"rotate" when hanger != null => hanger.RotateShip,
			"pause" when engine != null => engine.PauseGame,
			"resume" when engine != null => engine.UnPauseGame,
			"restart" when engine != null => engine.RestartGame,
			"menu" when engine != null => engine.BackToMenu,
			"gameplay-menu" when engine != null => Scenes.Find<GamePlayUI>().Menu,
			_ => null
		};
		action?.Invoke();
		return action != null;
	}

	/// <summary>What the screen shows: each active Text and each active sprite, in hierarchy order.</summary>
	static void Show()
	{
		// Objects under an inactive parent, such as the race templates, are skipped. One object
		// with both a non-empty Text and a sprite prints two lines.
		foreach (GameObject go in Engine.Objects().Where(go => go.activeInHierarchy))
		{
			Text text = go.GetComponent<Text>();
			if (text != null && text.text != "") Console.WriteLine(text.text);
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.sprite != null) Console.WriteLine("[" + sprite.sprite.name + "]");
		}
	}
}
