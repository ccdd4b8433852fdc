// Stand-in for Unity's services (UnityEngine): Time, Input, Screen, GUI, PlayerPrefs (a plain text file),
// Resources (registered prefabs, blank placeholders for art), Application, Debug, WWW (no network here)
// and WaitForSeconds. Input and GUI presses are set by the start (player/) for the frame they happen in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { None, A, D, S, W, X, Z, Space, Escape, LeftShift, F1, F2, F3, F4, F5, F6 }

	public static class Time
	{
		/// <summary>
		/// Always one thirtieth of a second in this stub, whereas Unity measures each frame's real
		/// duration.
		/// </summary>
		public static float deltaTime { get { return 1f / 30; } }
		static long frames;
		public static float time { get { return (float)(frames / 30.0); } }
		internal static void Advance() { frames++; }
		internal static void Reset() { frames = 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 800 and writable in this stub, while Unity reports the actual screen or
		/// window size through read-only properties.
		/// </summary>
		public static int width = 1280;
		public static int height = 800;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool mouseDown, mouseUp;
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// Only button 0 ever reports presses in this stub, while Unity also reports the right and
		/// middle buttons, 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		// The player's part: what a person did before the coming frame. Screen y grows upward.
		public static void PressKey(KeyCode key) { down.Add(key); }
		public static void ReleaseKey(KeyCode key) { up.Add(key); }
		public static void MoveMouse(float x, float y) { mousePosition = new Vector3(x, y, 0); }
		public static void PressMouse() { mouseDown = true; }
		public static void ReleaseMouse() { mouseUp = true; }
		internal static void EndFrame() { down.Clear(); up.Clear(); mouseDown = mouseUp = false; }
		internal static void Clear() { EndFrame(); }
	}

	public static class GUI
	{
		// Each pressed label with the occurrence, counted from 1 in drawing order, that was clicked.
		static readonly Dictionary<string, int> pressed = new Dictionary<string, int>();
		static readonly Dictionary<string, int> counted = new Dictionary<string, int>();
		static List<string> drawing = new List<string>();
		public static List<string> drawn { get; private set; } = new List<string>();

		public static bool Button(Rect position, string text)
		{
			drawing.Add("button " + text);
			counted.TryGetValue(text, out int count);
			counted[text] = ++count;
			return pressed.TryGetValue(text, out int n) && n == count;
		}
		public static void Label(Rect position, string text) { drawing.Add("label " + text); }

		// The player's part: the n-th button with that label pressed for the coming frame.
		public static void Press(string label, int n = 1) { pressed[label] = n; }
		internal static void Begin() { drawing = new List<string>(); counted.Clear(); }
		internal static void End() { drawn = drawing; pressed.Clear(); }
		internal static void Clear() { pressed.Clear(); drawn = new List<string>(); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string file = "playerprefs.txt";

		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}
		static Dictionary<string, object> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, object>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					string[] p = line.Split('\t');
					if (p.Length < 3) continue;
					string v = string.Join("\t", p, 2, p.Length - 2);
					values[p[0]] = p[1] == "int" ? int.Parse(v) : p[1] == "float" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
				}
			return values;
		}
		static void Write()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> p in values)
			{
				string kind = p.Value is int ? "int" : p.Value is float ? "float" : "string";
				lines.Add(p.Key + "\t" + kind + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(file, lines);
		}
		/// <summary>
		/// Every change rewrites the whole file at once here, while Unity keeps changes in memory
		/// until PlayerPrefs.Save or quitting.
		/// </summary>
		static void Set(string key, object value) { Values()[key] = value; Write(); }
		static T Get<T>(string key, T fallback) { return Values().TryGetValue(key, out object v) && v is T t ? t : fallback; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static void DeleteAll() { Values().Clear(); Write(); }
		public static void DeleteKey(string key) { Values().Remove(key); Write(); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, null); }
		public static Object Load(string path, Type type)
		{
			if (Engine.prefabs.TryGetValue(path, out GameObject prefab)) return prefab;
			if (type == typeof(GameObject) || path.StartsWith("prefab/")) return null;
			// Here a missing asset that is not a prefab gives a blank object named after its path,
			// while Unity's Resources.Load returns null.
			if (type == null) type = path.StartsWith("sound/") ? typeof(AudioClip) : typeof(Texture);
			Object blank = (Object)Activator.CreateInstance(type);
			blank.name = path;
			return blank;
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }
		public static void Quit() { Debug.Log("Application.Quit"); Engine.quit = true; }
		/// <summary>
		/// This and ExternalEval only log in this stub, while Unity opens the address in a browser
		/// or runs the script in the page hosting the player.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL (no browser here): " + url); }
		public static void ExternalEval(string script) { Debug.Log("ExternalEval (no browser here): " + script); }
	}

	public static class Debug
	{
		public static event Action<string> written;
		static void Write(string line)
		{
			Console.WriteLine(line);
			written?.Invoke(line);
		}
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Write("Error: " + message); }
		public static void LogException(Exception e) { Write("Exception: " + e); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// No network on this machine: every request ends at once with empty text. That
	// includes the pcplay licence server, whose stand-in this is: it always refuses.
	public class WWW
	{
		public WWW(string url) { }
		public string text { get { return ""; } }
	}
}

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
