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

	protected GameTest() { Debug.written += Keep; }
	void Keep(string line) { log.Add(line); }
	public void Dispose() { Debug.written -= Keep; File.Delete(prefs); }

	protected void Start(int level, bool develop = false, int seed = 1) { Player.Start(level, develop, prefs, seed); }
	protected static MovieClip Clip(string name) { return MovieClipOverlayCameraBehaviour.Find(name) as MovieClip; }
	protected static bool Seen(string name) { return MovieClipOverlayCameraBehaviour.Find(name) != null; }
	protected static T Get<T>(string objectName) where T : Component { return GameObject.Find(objectName).GetComponent<T>(); }
	protected static gamemanager Manager { get { return Get<gamemanager>("gamemanager"); } }
	protected static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(target);
	}
	protected void NoErrors() { Assert.DoesNotContain(log, l => l.StartsWith("Exception") || l.StartsWith("Error")); }
}
