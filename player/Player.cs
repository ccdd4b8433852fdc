// The start: Unity's host part and no more. It builds the levels (Levels.cs), runs frames through the
// Unity stand-in, and turns a person's input (typed lines, or calls from tests) into clicks, keys,
// drags and OnGUI presses. Every result comes from src/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using pumpkin.display;
using pumpkin.events;
using pumpkin.swf;
using UnityEngine;

public static class Player
{
	public static void Start(int level = 0, bool develop = false, string prefs = "playerprefs.txt", int? seed = null)
	{
		// Reset drops all objects, prefabs, input, GUI and overlay state from any earlier run
		// before the levels are registered again.
		Engine.Reset();
		PlayerPrefs.path = prefs;
		if (seed.HasValue) UnityEngine.Random.seed = seed.Value;
		Levels.develop = develop;
		Levels.Register();
		// A build always opens level 0 first: its Start writes device, payment and updatebool before its first yield.
		Engine.LoadLevel(0);
		if (level == 0) return;
		// One frame runs Start on level 0's scripts, because Frame calls Start first. The
		// requested level then replaces level 0.
		Frames(1);
		Engine.LoadLevel(level);
	}

	public static void Frames(int n) { for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame(); }
	/// <summary>
	/// Counts 30 frames a second, so Wait(1) runs 30 frames and Wait(0.5) runs 15. The 1e-4 keeps a
	/// product a hair above a whole number from costing one extra frame, and Wait(0) runs none.
	/// </summary>
	public static void Wait(float seconds) { Frames((int)Math.Ceiling(seconds * 30 - 1e-4)); }

	static DisplayObject Clip(string name)
	{
		// Gives null, after a printed note, when Find turns up no clip by that name.
		DisplayObject clip = MovieClipOverlayCameraBehaviour.Find(name);
		if (clip == null) Console.WriteLine("no seen clip named " + name);
		return clip;
	}
	public static bool Press(string name)
	{
		DisplayObject clip = Clip(name);
		// Each input is followed by one frame so that scripts see it before the next input.
		if (clip != null) { MovieClipOverlayCameraBehaviour.Mouse(clip, MouseEvent.MOUSE_DOWN); Frames(1); }
		return clip != null;
	}
	public static bool Release(string name)
	{
		DisplayObject clip = Clip(name);
		if (clip != null) { MovieClipOverlayCameraBehaviour.Mouse(clip, MouseEvent.MOUSE_UP); Frames(1); }
		return clip != null;
	}
	public static bool Click(string name)
	{
		// Down and up are sent on separate frames, each followed by one frame, so a click costs
		// two frames.
		DisplayObject clip = Clip(name);
		if (clip == null) return false;
		MovieClipOverlayCameraBehaviour.Mouse(clip, MouseEvent.MOUSE_DOWN);
		Frames(1);
		MovieClipOverlayCameraBehaviour.Mouse(clip, MouseEvent.MOUSE_UP);
		Frames(1);
		return true;
	}
	// Screen pixels from the top left; Unity's mouse y grows upward.
	public static void Mouse(float x, float y) { Input.MoveMouse(x, Screen.height - y); }
	public static void Drag(float x1, float y1, float x2, float y2)
	{
		// Takes three frames: press at the first point, move to the second, release. Mouse
		// converts both points from top-left pixels.
		Mouse(x1, y1);
		Input.PressMouse();
		Frames(1);
		Mouse(x2, y2);
		Frames(1);
		Input.ReleaseMouse();
		Frames(1);
	}
	public static void KeyDown(KeyCode key) { Input.PressKey(key); Frames(1); }
	public static void KeyUp(KeyCode key) { Input.ReleaseKey(key); Frames(1); }
	public static void Key(KeyCode key) { KeyDown(key); KeyUp(key); }
	/// <summary>
	/// n picks which occurrence of the label is pressed when several are drawn.
	/// </summary>
	public static void Gui(string label, int n = 1) { GUI.Press(label, n); Frames(1); }

	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		// Lists stages in the reverse of Seen's order, then each line OnGUI drew, then every
		// enabled camera on an active object with its world position.
		foreach (MovieClipOverlayCameraBehaviour o in Enumerable.Reverse(MovieClipOverlayCameraBehaviour.Seen()))
		{
			s.AppendLine("stage " + o.gameObject.name + ":");
			Walk(o.stage, s, "  ");
		}
		foreach (string line in GUI.drawn) s.AppendLine("gui " + line);
		foreach (GameObject g in Engine.Objects())
		{
			Camera c = g.camera;
			if (c != null && c.enabled && g.activeInHierarchy) s.AppendLine("camera " + g.name + " at " + g.transform.position);
		}
		return s.ToString();
	}
	static void Walk(DisplayObjectContainer parent, StringBuilder s, string indent)
	{
		for (int i = 0; i < parent.numChildren; i++)
		{
			DisplayObject d = parent.getChildAt(i);
			MovieClipPlayer m = d as MovieClipPlayer;
			// InvariantCulture keeps alpha printed as 0.5 whatever the system locale. An entry
			// that is not a MovieClipPlayer shows an empty symbol and 0/0.
			s.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}{1} {2} {3}/{4}{5} alpha {6:0.##}", indent, d.name == "" ? "(unnamed)" : d.name,
				m == null ? "" : m.symbol, m == null ? 0 : m.currentFrame, m == null ? 0 : m.totalFrames,
				m == null || m.currentLabel == null ? "" : " label " + m.currentLabel, d.alpha));
			if (d is DisplayObjectContainer c) Walk(c, s, indent + "  ");
		}
	}

	public static int Main(string[] args)
	{
		int level = 0;
		bool develop = false;
		string prefs = "playerprefs.txt";
		int? seed = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--level") level = int.Parse(args[++i]);
			else if (args[i] == "--develop") develop = true;
			else if (args[i] == "--prefs") prefs = args[++i];
			else if (args[i] == "--seed") seed = int.Parse(args[++i]);
		}
		Start(level, develop, prefs, seed);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// Splits at the first space only, so the rest keeps its inner spaces: "gui Load slot
			// 2" gives the verb gui and the rest "Load slot 2".
			string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			string rest = w.Length > 1 ? w[1] : "";
			// A word that is not a number, or too few numbers, prints a note and the loop goes on.
			try { Command(w[0], rest); }
			catch (FormatException) { Console.WriteLine("bad arguments: " + line); }
			catch (IndexOutOfRangeException) { Console.WriteLine("bad arguments: " + line); }
		}
		return 0;
	}

	static float[] Numbers(string rest) { return rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray(); }
	static void Command(string verb, string rest)
	{
		switch (verb)
		{
			case "click": Click(rest); break;
			case "press": Press(rest); break;
			case "release": Release(rest); break;
			case "mouse": { float[] n = Numbers(rest); Mouse(n[0], n[1]); break; }
			case "drag": { float[] n = Numbers(rest); Drag(n[0], n[1], n[2], n[3]); break; }
			case "key":
			case "keydown":
			case "keyup":
				// IsDefined rejects a number that parses but names no KeyCode, since Enum.TryParse
				// accepts any integer.
				if (!Enum.TryParse(rest, out KeyCode key) || !Enum.IsDefined(typeof(KeyCode), key)) { Console.WriteLine("not a KeyCode: " + rest); break; }
				if (verb == "key") Key(key); else if (verb == "keydown") KeyDown(key); else KeyUp(key);
				break;
			case "gui":
				{
					// gui LABEL [N]: a last word that is a number is the occurrence; labels may hold spaces.
					int cut = rest.LastIndexOf(' ');
					// "Load slot 2" presses the second "Load slot". A lone "3" has no space and is
					// pressed as a label.
					if (cut > 0 && int.TryParse(rest.Substring(cut + 1), out int n)) Gui(rest.Substring(0, cut), n); else Gui(rest);
					break;
				}
			case "wait": Wait(Numbers(rest)[0]); break;
			// The count is truncated, so "frames 2.9" runs 2 frames.
			case "frames": Frames((int)Numbers(rest)[0]); break;
			case "show": Console.Write(Show()); break;
			default: Console.WriteLine("unknown command: " + verb); break;
		}
	}
}
