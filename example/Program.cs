// The start: it does the engine's part. It builds the scene, runs frames at 60 a second of game time
// and plays the player's taps and drags from standard input, one command a line:
//   tap NAME            press and release the pointer on the live object of that name
//   drag NAME TARGET    drag the rack chip NAME so that it lies over the betting area TARGET
//   wait SECONDS        let that much game time pass
//   pause, resume       send OnApplicationPause(true) or (false), as the phone does when the app leaves or comes back
// A name with spaces goes in double quotes. After each command it prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Match size = args.Length > 0 ? Regex.Match(args[0], @"^(\d+)x(\d+)$") : Match.Empty;
		TableScene.Build();
		if (size.Success) { Screen.width = int.Parse(size.Groups[1].Value); Screen.height = int.Parse(size.Groups[2].Value); }
		Engine.Run(1);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			string error = Play(words);
			if (error != null) Console.WriteLine(error);
			else Show();
		}
		Engine.Quit();
	}

	/// <summary>Plays one command; returns what was wrong with it, or null.</summary>
	public static string Play(string[] words)
	{
		float seconds;
		if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out seconds) && seconds >= 0)
		{
			Engine.Run(seconds);
			return null;
		}
		if ((words[0] == "pause" || words[0] == "resume") && words.Length == 1)
		{
			Engine.Pause(words[0] == "pause");
			return null;
		}
		if (words[0] == "tap" && words.Length == 2)
		{
			Vector2? at = Where(words[1]);
			if (at == null) return "unknown name: " + words[1];
			Press(at.Value, true);
			Press(at.Value, false);
			Engine.Run(0.5f);
			return null;
		}
		if (words[0] == "drag" && words.Length == 3)
		{
			GameObject chip = GameObject.Find(words[1]);
			if (chip == null || chip.tag != "Chip") return "unknown chip: " + words[1];
			Vector2? to = Where(words[2]);
			if (to == null || GameObject.Find(words[2]).collider == null) return "unknown area: " + words[2];
			Press(Where(words[1]).Value, true);
			// ChipSelection holds the chip 80 pixels above the pointer.
			Vector2 under = new Vector2(to.Value.x, to.Value.y - 80);
			for (int i = 0; i < 5; i++) Press(under, true);
			Press(under, false);
			Engine.Run(0.5f);
			return null;
		}
		return "unknown command: " + string.Join(" ", words);
	}

	public static void Press(Vector2 at, bool down)
	{
		Engine.SetPointer(at.x, at.y, down);
		Engine.Frame();
	}

	/// <summary>The screen point of a live object: a screen button, a table object, or a GUI button's label.</summary>
	public static Vector2? Where(string name)
	{
		GameObject g = GameObject.Find(name);
		GUITexture button = g == null ? null : g.GetComponent<GUITexture>();
		if (button != null)
		{
			Rect inset = button.pixelInset;
			return new Vector2(g.transform.position.x * Screen.width + inset.x + inset.width / 2, g.transform.position.y * Screen.height + inset.y + inset.height / 2);
		}
		if (g != null && g.renderer != null)
		{
			Vector3 p = Camera.main.WorldToViewportPoint(g.transform.position);
			return new Vector2(p.x * Screen.width, p.y * Screen.height);
		}
		foreach (KeyValuePair<string, Rect> b in Engine.GuiButtons)
			if (b.Key == name) return new Vector2(b.Value.x + b.Value.width / 2, Screen.height - b.Value.y - b.Value.height / 2);
		return null;
	}

	/// <summary>What the screen shows: the live screen's name and each shown label.</summary>
	public static void Show()
	{
		GameObject screen = Engine.LiveObjects.LastOrDefault(g => g.GetComponent<GUIItemsManager>() != null);
		Console.WriteLine("== " + (screen == null ? "no screen" : screen.name.Replace("(Clone)", "")));
		foreach (GameObject g in Engine.LiveObjects)
		{
			GUIText label = g.GetComponent<GUIText>();
			if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) Console.WriteLine("   " + g.name.Replace("(Clone)", "") + ": " + label.text);
		}
	}
}
