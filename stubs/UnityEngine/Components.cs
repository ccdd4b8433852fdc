// Stand-in for Unity's built-in components (UnityEngine): Camera, Renderer and Material, AudioSource,
// Animation with its clips and events, and trigger Colliders. State only: nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object {}

	public class Material : Object
	{
		public Texture mainTexture;
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : Color.white; }
		public void SetColor(string property, Color value) { colors[property] = value; }
		internal Material Clone()
		{
			Material m = new Material { name = name, mainTexture = mainTexture };
			foreach (KeyValuePair<string, Color> p in colors) m.colors[p.Key] = p.Value;
			return m;
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			base.CopyFrom(source, map);
			rect = ((Camera)source).rect;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		/// <summary>
		/// Gives the shared first material. Unity's renderer.material instead makes and returns a
		/// copy for this renderer.
		/// </summary>
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			Renderer r = (Renderer)source;
			enabled = r.enabled;
			materials = Array.ConvertAll(r.materials, m => m.Clone());
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		/// <summary>
		/// Does nothing here, whereas Unity's Play starts the clip sounding.
		/// </summary>
		public void Play() { }
		/// <summary>
		/// Empty here. Unity makes a temporary object that plays the clip at that point.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			base.CopyFrom(source, map);
			AudioSource a = (AudioSource)source;
			clip = a.clip; volume = a.volume; loop = a.loop;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationEvent
	{
		public float time;
		public string functionName = "";
	}

	public class AnimationClip : Object
	{
		public float length = 1;
		public WrapMode wrapMode;
		public readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public string name = "";
		public float time;
		public float speed = 1;
		public WrapMode wrapMode;
		public bool enabled;
		public float length { get { return clip.length; } }
	}

	public class Animation : Behaviour
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public WrapMode wrapMode;

		// As Unity does (playAutomatically is on by default), the default clip plays by itself when the object becomes active.
		internal void Enabled() { if (enabled) Play(); }
		public AnimationState this[string clipName] { get { return State(clipName); } }
		AnimationState State(string clipName)
		{
			foreach (AnimationState s in states) if (s.name == clipName) return s;
			return null;
		}
		public void AddClip(AnimationClip c, string newName)
		{
			if (c == null) return;
			AnimationState s = State(newName);
			if (s == null) { s = new AnimationState { name = newName }; states.Add(s); }
			// a clip added under a name in use replaces it, with its own wrap mode
			s.clip = c;
			s.wrapMode = c.wrapMode;
			if (clip == null) clip = c;
		}
		public AnimationClip GetClip(string clipName) { AnimationState s = State(clipName); return s == null ? null : s.clip; }
		public bool IsPlaying(string clipName) { AnimationState s = State(clipName); return s != null && s.enabled; }
		public bool Play() { return clip != null && Play(NameOf(clip)); }
		public bool Play(string clipName)
		{
			AnimationState s = State(clipName);
			if (s == null) return false;
			foreach (AnimationState o in states) if (o != s) { o.enabled = false; o.time = 0; }
			if (!s.enabled) s.time = 0;
			s.enabled = true;
			Fire(s, -1, s.time);
			return true;
		}
		/// <summary>
		/// Switches at once with no blend. Unity fades over fadeLength, or over 0.3 seconds when
		/// none is given.
		/// </summary>
		public void CrossFade(string clipName) { Play(clipName); }
		public void CrossFade(string clipName, float fadeLength) { Play(clipName); }
		public void Rewind() { foreach (AnimationState s in states) s.time = 0; }
		public void Rewind(string clipName) { AnimationState s = State(clipName); if (s != null) s.time = 0; }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		string NameOf(AnimationClip c)
		{
			foreach (AnimationState s in states) if (s.clip == c) return s.name;
			return c.name;
		}

		// Time runs for the playing clip; each event it passes is sent to the object as a message.
		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.ToArray())
			{
				if (!s.enabled) continue;
				float before = s.time;
				s.time += dt * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				if (s.time >= s.length)
				{
					Fire(s, before, s.length);
					if (!s.enabled) continue;
					if (mode == WrapMode.Loop) { s.time -= s.length; Fire(s, -1, s.time); }
					else if (mode == WrapMode.ClampForever) s.time = s.length;
					else { s.enabled = false; s.time = 0; }
				}
				else Fire(s, before, s.time);
			}
		}
		void Fire(AnimationState s, float after, float upTo)
		{
			foreach (AnimationEvent e in s.clip.events.ToArray())
				if (e.time > after && e.time <= upTo && !destroyed) gameObject.SendMessage(e.functionName);
		}
		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			base.CopyFrom(source, map);
			Animation a = (Animation)source;
			foreach (AnimationState s in a.states) states.Add(new AnimationState { name = s.name, clip = s.clip, speed = s.speed, wrapMode = s.wrapMode });
			clip = a.clip; wrapMode = a.wrapMode;
		}
	}

	// An axis-aligned box around the object's position; triggers get enter and exit messages.
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Vector3 size = Vector3.one;
		readonly HashSet<Collider> touching = new HashSet<Collider>();

		bool Overlaps(Collider o)
		{
			Vector3 a = transform.position, b = o.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y && Math.Abs(a.z - b.z) * 2 < size.z + o.size.z;
		}
		internal static void Check(IEnumerable<GameObject> scene)
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject g in scene) if (g.activeInHierarchy) foreach (Component c in g.components) if (c is Collider k && k.enabled && !k.destroyed) all.Add(k);
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Any pair with one trigger is reported here. Unity sends trigger messages
					// only when one of the two also has a Rigidbody, and sends collision messages
					// for pairs that are both solid.
					if (!(a.isTrigger || b.isTrigger)) continue;
					bool now = a.Overlaps(b), was = a.touching.Contains(b);
					if (now == was) continue;
					string message = now ? "OnTriggerEnter" : "OnTriggerExit";
					if (now) { a.touching.Add(b); b.touching.Add(a); } else { a.touching.Remove(b); b.touching.Remove(a); }
					Notify(a.gameObject, message, b);
					Notify(b.gameObject, message, a);
				}
		}
		static void Notify(GameObject g, string message, Collider other)
		{
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour m && m.GetType().GetMethod(message, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(Collider) }, null) != null) { g.SendMessage(message, other); return; }
		}
		internal override void CopyFrom(Component source, Func<object, object> map)
		{
			Collider c = (Collider)source;
			isTrigger = c.isTrigger; enabled = c.enabled; size = c.size;
		}
	}
}
