/*
 * Each test object gets a fresh temporary PlayerPrefs file and collects every Debug line, so
 * NoErrors can fail on any line starting with Exception or Error. Clip and Seen look for the
 * topmost clip of a name on a seen overlay stage, and Get and Spot find game objects by name. The
 * walking helpers hold a key one frame at a time until a condition holds. Parallel runs are turned
 * off because Input, GUI, PlayerPrefs and Debug keep static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using pumpkin.display;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the player does, with its own PlayerPrefs file, and keeps the log.
public abstract class GameTest : IDisposable
{
	protected readonly List<string> log = new List<string>();
	protected readonly string prefs = Path.GetTempFileName();

	/// <summary>
	/// Setting PlayerPrefs.path drops the cached values, so nothing read from an earlier test's
	/// file carries over.
	/// </summary>
	protected GameTest() { Debug.written += Keep; PlayerPrefs.path = prefs; }
	void Keep(string line) { log.Add(line); }
	public void Dispose() { Debug.written -= Keep; File.Delete(prefs); }

	protected void Start(int level, bool develop = false, int seed = 1, int? difficult = null)
	{
		if (difficult.HasValue) PlayerPrefs.SetInt("difficult", difficult.Value);
		Player.Start(level, develop, prefs, seed);
	}
	protected static MovieClip Clip(string name) { return MovieClipOverlayCameraBehaviour.Find(name) as MovieClip; }
	protected static bool Seen(string name) { return MovieClipOverlayCameraBehaviour.Find(name) != null; }
	protected static T Get<T>(string objectName) where T : Component { return GameObject.Find(objectName).GetComponent<T>(); }
	protected static gamemanager Manager { get { return Get<gamemanager>("gamemanager"); } }
	protected static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(target);
	}
	protected static GameObject Spot(string name) { return GameObject.Find(name); }
	protected static Transform PlayerSpot { get { return GameObject.FindGameObjectWithTag("playerspot").transform; } }

	// Holds a walking key until what the person waits for shows, as a person would.
	protected static void WalkUntil(KeyCode key, Func<bool> reached, float seconds = 15)
	{
		Player.KeyDown(key);
		// The limit is seconds × 30 frames, so the default 15 seconds allows up to 450 frames,
		// with the condition checked before each one.
		for (int i = 0; i < seconds * 30 && !reached(); i++) Player.Frames(1);
		Player.KeyUp(key);
		Assert.True(reached());
	}
	protected static void WalkToSpot(string name) { WalkToSpot(Spot(name)); }
	protected static void WalkToSpot(GameObject target)
	{
		// Walks right (D) when the spot lies right of the player spot, otherwise left (A). It
		// stops once the hand circle's current spot is this one and the active circle shows.
		WalkUntil(target.transform.position.x > PlayerSpot.position.x ? KeyCode.D : KeyCode.A, () => Get<uicamera_handcircle>("ui_hand").localspot == target && Seen("activecircle"));
	}
	protected static void TakeItem(string name)
	{
		WalkToSpot("spot_geti_" + name);
		Player.Click("activecircle");
		Player.Wait(2.5f);
	}
	protected static string Held(string slot)
	{
		Transform t = GameObject.FindGameObjectWithTag(slot).transform;
		return t.childCount == 0 ? null : t.GetChild(0).name;
	}

	protected void NoErrors()
	{
		string error = log.Find(l => l.StartsWith("Exception") || l.StartsWith("Error"));
		Assert.True(error == null, error);
	}
}
