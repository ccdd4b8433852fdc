// Stand-in for the Unity engine's player loop: the scene's objects, Unity's call order for script
// callbacks, SendMessage, coroutines, Instantiate, Destroy and level loading. The start (player/)
// drives it with Engine.Frame and registers its level builders and prefabs here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static bool buildingAsset;
		static bool loading;
		static int pendingLevel = -1;
		public static int loadedLevel { get; private set; } = -1;
		public static bool quit { get; internal set; }

		// The player's part: level builders, prefabs and the frame loop.
		public static void RegisterLevel(int level, Action build) { levels[level] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			buildingAsset = true;
			try { prefabs[path] = build(); }
			finally { buildingAsset = false; }
		}
		public static void Reset()
		{
			objects = new List<GameObject>();
			doomed.Clear();
			prefabs.Clear();
			pendingLevel = -1;
			loadedLevel = -1;
			quit = false;
			Time.Reset();
			Input.Clear();
			GUI.Clear();
			MovieClipOverlayCameraBehaviour.all.Clear();
		}
		public static void LoadLevel(int level)
		{
			foreach (GameObject g in objects) Kill(g);
			objects = new List<GameObject>();
			prefabs.Clear();
			loadedLevel = level;
			loading = true;
			try { levels[level](); }
			finally { loading = false; }
			foreach (GameObject g in objects.ToArray()) if (g.activeInHierarchy) Wake(g);
		}
		internal static void RequestLevel(int level) { pendingLevel = level; }

		public static void Frame()
		{
			if (quit) return;
			Time.Advance();
			foreach (MonoBehaviour m in Live()) if (!m.started && m.enabled && Alive(m)) { m.started = true; Call(m, "Start"); }
			// No LateUpdate or FixedUpdate is ever called here. Unity calls LateUpdate after every
			// Update and FixedUpdate on its fixed physics steps.
			foreach (MonoBehaviour m in Live()) if (m.started && m.enabled && Alive(m)) Call(m, "Update");
			GUI.Begin();
			foreach (MonoBehaviour m in Live()) if (m.started && m.enabled && Alive(m)) Call(m, "OnGUI");
			GUI.End();
			// Coroutines resume after OnGUI here. In Unity, yield null and WaitForSeconds resume
			// right after Update, before rendering and OnGUI.
			foreach (MonoBehaviour m in Live()) foreach (Coroutine c in m.routines.ToArray()) if (Alive(m)) Resume(c);
			foreach (GameObject g in Scene()) if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) if (c is Animation a && a.enabled) a.Advance(Time.deltaTime);
			Collider.Check(Scene());
			Input.EndFrame();
			foreach (Object o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			if (pendingLevel >= 0) { int l = pendingLevel; pendingLevel = -1; LoadLevel(l); }
		}

		static bool Alive(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy; }
		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour m && m.awoken && !m.destroyed) list.Add(m);
			return list;
		}
		public static IEnumerable<GameObject> Objects() { return Scene(); }
		internal static IEnumerable<GameObject> Scene()
		{
			foreach (GameObject g in objects.ToArray()) if (!g.destroyed) yield return g;
		}
		internal static void Register(GameObject g) { if (!g.asset) objects.Add(g); }

		// Awake and UnityScript's Main when the object first becomes active; OnEnable, and an Animation's automatic play, each time.
		static void Wake(GameObject g)
		{
			foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour m) WakeOne(m); else if (c is Animation a) a.Enabled();
		}
		static void WakeOne(MonoBehaviour m)
		{
			if (m.destroyed || !m.gameObject.activeInHierarchy) return;
			if (!m.awoken)
			{
				m.awoken = true;
				Call(m, "Awake");
				Call(m, "Main");
			}
			if (m.enabled) Call(m, "OnEnable");
		}
		internal static void ActiveChanged(GameObject g, bool nowActive)
		{
			if (g.asset || loading) return;
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is MonoBehaviour m)) { if (nowActive && c is Animation a) a.Enabled(); continue; }
				if (nowActive) WakeOne(m);
				else
				{
					if (m.awoken && m.enabled) Call(m, "OnDisable");
					m.StopAllCoroutines();
				}
			}
			// children that are themselves off stay as they were
			foreach (Transform child in g.transform.children.ToArray()) if (child.gameObject.selfActive) ActiveChanged(child.gameObject, nowActive);
		}

		internal static Component Add(GameObject g, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = g;
			Serialized(c);
			g.components.Add(c);
			if (c is MonoBehaviour m && !g.asset && !loading && g.activeInHierarchy) WakeOne(m);
			return c;
		}

		// Public fields as Unity's serializer leaves them: strings "", lists and arrays empty.
		static void Serialized(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		internal static object Call(MonoBehaviour m, string method)
		{
			MethodInfo mi = m.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (mi == null) return null;
			return Invoke(m, mi, new object[0]);
		}
		static object Invoke(MonoBehaviour m, MethodInfo mi, object[] args)
		{
			try
			{
				object r = mi.Invoke(m, args);
				// Any method called this way that returns an IEnumerator becomes a coroutine,
				// Awake and Update included. Unity allows this for Start and for event messages
				// such as OnTriggerEnter, but not for Awake or Update.
				if (r is IEnumerator e) return m.StartCoroutine(e);
				return r;
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
			return null;
		}

		internal static void Send(GameObject g, string method, object value, bool hasValue)
		{
			if (!g.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is MonoBehaviour m) || m.destroyed) continue;
				MethodInfo chosen = null;
				object[] args = null;
				foreach (MethodInfo mi in m.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				{
					if (mi.Name != method) continue;
					ParameterInfo[] ps = mi.GetParameters();
					if (ps.Length == 1 && hasValue && Fits(ps[0].ParameterType, value)) { chosen = mi; args = new[] { Convert(ps[0].ParameterType, value) }; break; }
					if (ps.Length == 0 && chosen == null) { chosen = mi; args = new object[0]; }
				}
				if (chosen == null) continue;
				received = true;
				Invoke(m, chosen, args);
			}
			if (!received) Debug.LogError("SendMessage " + method + " has no receiver!");
		}
		static bool Fits(Type t, object v)
		{
			if (v == null) return !t.IsValueType;
			if (t.IsInstanceOfType(v)) return true;
			if (t == typeof(float) || t == typeof(double)) return v is int || v is long || v is short || v is byte || (t == typeof(double) && v is float);
			return false;
		}
		static object Convert(Type t, object v)
		{
			if (v == null || t.IsInstanceOfType(v)) return v;
			return System.Convert.ChangeType(v, t);
		}

		internal static Coroutine StartRoutine(MonoBehaviour m, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = m };
			c.stack.Push(routine);
			m.routines.Add(c);
			Step(c);
			return c;
		}
		static void Resume(Coroutine c)
		{
			if (c.done) return;
			object w = c.waiting;
			if (w is WaitForSeconds s && Time.time + 1e-4f < s.until) return;
			if (w is Coroutine other && !other.done) return;
			Step(c);
		}
		static void Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); more = false; c.stack.Clear(); break; }
				if (c.done) return;
				if (!more) { c.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				if (y is WaitForSeconds s) s.until = Time.time + s.seconds;
				c.waiting = y;
				return;
			}
			c.done = true;
			c.owner.routines.Remove(c);
		}

		internal static void Destroy(Object obj)
		{
			if ((object)obj != null && !doomed.Contains(obj)) doomed.Add(obj);
		}
		static void Kill(Object obj)
		{
			if (obj is GameObject g)
			{
				g.transform.Walk(t =>
				{
					foreach (Component c in t.gameObject.components)
					{
						c.destroyed = true;
						if (c is MonoBehaviour m) m.StopAllCoroutines();
					}
					t.gameObject.destroyed = true;
				});
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour m) m.StopAllCoroutines();
			}
			else if (obj != null) obj.destroyed = true;
		}

		// Instantiate: the whole hierarchy with its components; references inside it point to the copies.
		internal static Object Copy(Object original)
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject root = CopyTree(source, null, map);
			Func<object, object> remap = o => o != null && map.TryGetValue(o, out object n) ? n : o;
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
			{
				if (!(pair.Key is Component from) || from is Transform) continue;
				Component to = (Component)pair.Value;
				to.CopyFrom(from, remap);
				// Only public fields of scripts are copied, by reference except for arrays.
				// Unity's Instantiate also copies private fields marked SerializeField and skips
				// fields of types it cannot serialize.
				if (from is MonoBehaviour)
					foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						f.SetValue(to, CopyValue(f.GetValue(from), remap));
			}
			root.name = source.name + "(Clone)";
			if (root.activeInHierarchy) root.transform.Walk(t => { if (t.gameObject.activeInHierarchy) Wake(t.gameObject); });
			return original is Component ? (Object)map[original] : root;
		}
		static object CopyValue(object v, Func<object, object> remap)
		{
			if (v is System.Array a && !(v is string))
			{
				System.Array n = (System.Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(remap(n.GetValue(i)), i);
				return n;
			}
			return remap(v);
		}
		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject g;
			bool wasLoading = loading;
			loading = true;
			try { g = new GameObject(source.name); }
			finally { loading = wasLoading; }
			g.tag = source.tag;
			g.layer = source.layer;
			g.selfActive = source.selfActive;
			map[source] = g;
			map[source.transform] = g.transform;
			if (parent != null) { g.transform.parent = parent; }
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, g.transform, map);
			return g;
		}
	}
}
