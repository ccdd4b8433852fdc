// Stand-in for uniSWF's MovieClipOverlayCameraBehaviour: owns one stage. While it, its camera and its
// object are on, each frame advances the stage's clips, sends ENTER_FRAME, and takes the mouse.
using System.Collections.Generic;
using UnityEngine;
using pumpkin.display;
using pumpkin.events;
using pumpkin.swf;

public class MovieClipOverlayCameraBehaviour : MonoBehaviour
{
	internal static readonly List<MovieClipOverlayCameraBehaviour> all = new List<MovieClipOverlayCameraBehaviour>();
	public Stage stage = new Stage();

	public MovieClipOverlayCameraBehaviour() { all.Add(this); }

	public bool seen
	{
		get
		{
			if (destroyed || gameObject == null || !enabled || !gameObject.activeInHierarchy) return false;
			Camera c = GetComponent<Camera>();
			return c == null || c.enabled;
		}
	}

	public void Update()
	{
		if (!seen) return;
		stage.Walk(d => { if (d is MovieClipPlayer m) m.Advance(); });
		List<DisplayObject> clips = new List<DisplayObject>();
		stage.Walk(clips.Add);
		foreach (DisplayObject d in clips) if (d.stage == stage) d.dispatchEvent(new CEvent(CEvent.ENTER_FRAME));
	}

	// The stages that are seen, the topmost first.
	public static List<MovieClipOverlayCameraBehaviour> Seen()
	{
		all.RemoveAll(o => o.destroyed);
		List<MovieClipOverlayCameraBehaviour> list = all.FindAll(o => o.seen);
		list.Reverse();
		return list;
	}

	// The topmost clip of that name on a seen stage (an unnamed clip goes by its symbol), or null.
	public static DisplayObject Find(string name)
	{
		foreach (MovieClipOverlayCameraBehaviour o in Seen())
		{
			DisplayObject found = null;
			o.stage.Walk(d => { if (d.name == name || (d.name == "" && d is MovieClipPlayer m && m.symbol.EndsWith(":" + name))) found = d; });
			if (found != null) return found;
		}
		return null;
	}

	// A mouse event on a clip, passed on up to its parents as Flash does.
	public static void Mouse(DisplayObject clip, string type)
	{
		MouseEvent e = new MouseEvent(type);
		for (DisplayObject d = clip; d != null; d = d.parent) d.dispatchEvent(e);
	}
}
