// Stand-in for the uniSWF asset (pumpkin.*): display list, movie clips and their events. The .swf art
// is missing, so every clip is a blank placeholder of ten frames; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pumpkin.events
{
	public delegate void EventCallback(CEvent e);

	public class CEvent
	{
		public const string ENTER_FRAME = "enterFrame";
		public readonly string type;
		public CEvent(string type) { this.type = type; }
	}

	public class MouseEvent : CEvent
	{
		public const string MOUSE_DOWN = "mouseDown";
		public const string MOUSE_UP = "mouseUp";
		public MouseEvent(string type) : base(type) { }
	}

	public class EventDispatcher
	{
		readonly List<KeyValuePair<string, EventCallback>> listeners = new List<KeyValuePair<string, EventCallback>>();
		readonly List<Tuple<string, GameObject, string>> messages = new List<Tuple<string, GameObject, string>>();

		// As in Flash, the same listener added twice is listed once.
		public void addEventListener(string type, EventCallback callback)
		{
			if (!listeners.Exists(l => l.Key == type && l.Value == callback)) listeners.Add(new KeyValuePair<string, EventCallback>(type, callback));
		}
		public void removeEventListener(string type, EventCallback callback)
		{
			listeners.RemoveAll(l => l.Key == type && l.Value == callback);
		}
		public void addGameObjectEventListener(string type, GameObject target, string method)
		{
			if (!messages.Exists(m => m.Item1 == type && m.Item2 == target && m.Item3 == method)) messages.Add(Tuple.Create(type, target, method));
		}
		public void removeGameObjectEventListener(string type, GameObject target, string method)
		{
			messages.RemoveAll(m => m.Item1 == type && m.Item2 == target && m.Item3 == method);
		}
		public void dispatchEvent(CEvent e)
		{
			foreach (KeyValuePair<string, EventCallback> l in listeners.ToArray()) if (l.Key == e.type) l.Value(e);
			foreach (Tuple<string, GameObject, string> m in messages.ToArray()) if (m.Item1 == e.type && m.Item2 != null) m.Item2.SendMessage(m.Item3);
		}
	}
}

namespace pumpkin.display
{
	using pumpkin.events;

	public class DisplayObject : EventDispatcher
	{
		public float x, y;
		public float scaleX = 1, scaleY = 1;
		public float alpha = 1;
		public string name = "";
		public Color colorTransform = Color.white;
		public bool mouseEnabled = true;
		public DisplayObjectContainer parent { get; internal set; }
		public Stage stage
		{
			get
			{
				DisplayObject d = this;
				while (d.parent != null) d = d.parent;
				return d as Stage;
			}
		}
	}

	public class DisplayObjectContainer : DisplayObject
	{
		internal readonly List<DisplayObject> children = new List<DisplayObject>();
		public int numChildren { get { return children.Count; } }
		public DisplayObject addChild(DisplayObject child)
		{
			if (child == null) return null;
			if (child.parent != null) child.parent.children.Remove(child);
			children.Add(child);
			child.parent = this;
			return child;
		}
		public DisplayObject removeChild(DisplayObject child)
		{
			if (child == null || child.parent != this) return child;
			children.Remove(child);
			child.parent = null;
			return child;
		}
		public DisplayObject getChildByName(string childName)
		{
			foreach (DisplayObject c in children) if (c.name == childName) return c;
			return null;
		}
		public DisplayObject getChildAt(int index) { return children[index]; }
		internal void Walk(Action<DisplayObject> visit)
		{
			foreach (DisplayObject c in children.ToArray())
			{
				visit(c);
				if (c is DisplayObjectContainer d) d.Walk(visit);
			}
		}
	}

	public class Sprite : DisplayObjectContainer
	{
		public bool buttonMode;
	}

	public class MovieClip : pumpkin.swf.MovieClipPlayer
	{
		public MovieClip(string symbol) : base(symbol) { }
	}

	// One overlay camera's stage; the mouse position in stage pixels from the top left.
	public class Stage : DisplayObjectContainer
	{
		public float mouseX { get { return UnityEngine.Input.mousePosition.x; } }
		public float mouseY { get { return UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y; } }
	}
}

namespace pumpkin.swf
{
	using pumpkin.display;

	public class MovieClipPlayer : Sprite
	{
		public const int Frames = 10;
		public readonly string symbol;
		int frame = 1;
		bool playing = true, backwards;
		public bool looping = true;
		public string currentLabel { get; private set; }

		public MovieClipPlayer(string symbol) { this.symbol = symbol; }
		public int totalFrames { get { return Frames; } }
		public int currentFrame { get { return frame; } set { frame = Math.Max(1, Math.Min(Frames, value)); } }
		public void play() { playing = true; backwards = false; }
		public void stop() { playing = false; }
		public void playBackwards() { playing = true; backwards = true; }
		public void gotoAndStop(int f) { currentFrame = f; playing = false; }
		/// <summary>
		/// Only the label is recorded and the frame number stays where it was, unlike a real clip,
		/// which jumps to the frame with that label.
		/// </summary>
		public void gotoAndStop(string label) { currentLabel = label; playing = false; }
		public void gotoAndPlay(int f) { currentFrame = f; play(); }

		// One frame on; at the end a looping clip wraps, another stops.
		internal void Advance()
		{
			if (!playing) return;
			if (backwards)
			{
				if (frame > 1) frame--;
				else if (looping) frame = Frames;
				else playing = false;
			}
			else if (frame < Frames) frame++;
			else if (looping) frame = 1;
			else playing = false;
		}
	}
}

namespace pumpkin.text { internal static class Declared { } }
namespace pumpkin.media { internal static class Declared { } }
namespace pumpkin.geom { internal static class Declared { } }
namespace pumpkin.external { internal static class Declared { } }
namespace pumpkin.tweener { internal static class Declared { } }
namespace pumpkin.utils { internal static class Declared { } }
namespace pumpkin { internal static class Declared { } }
