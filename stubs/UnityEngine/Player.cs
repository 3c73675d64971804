// Stand-in for the Unity engine (not Unity's code): the player loop. Player is the host's surface,
// for the start (example/) and the tests: it runs frames, feeds the one pointer, registers
// Resources assets, lists and empties the scene. The rest runs the scripts' life as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Player
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static int frame;
		internal static double now;

		/// <summary>Set by Application.Quit.</summary>
		public static bool Quitting { get; internal set; }
		/// <summary>What Application.platform reports: an Android player unless set.</summary>
		public static RuntimePlatform Platform { get; set; } = RuntimePlatform.Android;
		/// <summary>Addresses given to Application.OpenURL.</summary>
		public static readonly List<string> OpenedURLs = new List<string>();
		/// <summary>What GUI.DrawTexture drew in the last frame, with GUI.color's alpha.</summary>
		public static readonly List<(Texture texture, float alpha)> Drawn = new List<(Texture, float)>();
		/// <summary>Exceptions thrown by scripts; logged, and the frame goes on, as in Unity.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		sealed class Routine { public MonoBehaviour owner; public IEnumerator body; public int after; public double until; }
		sealed class Invocation { public MonoBehaviour owner; public string method; public double at; }

		// ---- the host's surface ----

		/// <summary>Runs one frame of the given length.</summary>
		public static void Frame(float seconds)
		{
			frame++;
			now += seconds;
			Time.deltaTime = seconds;
			Time.time = (float)now;
			Drawn.Clear();
			Load();
			Physics.Step(seconds);
			while (true)
			{
				var fresh = Behaviours().Where(b => !b.started).ToList();
				if (fresh.Count == 0) break;
				foreach (MonoBehaviour b in fresh)
					if (Live(b) && !b.started) { b.started = true; Send(b, "Start"); }
			}
			// Start, Update and OnGUI are the only per-frame messages; Unity also sends
			// LateUpdate, which this loop never sends.
			foreach (MonoBehaviour b in Behaviours()) if (Live(b) && b.started) Send(b, "Update");
			foreach (Invocation i in invocations.ToList())
				if (now + 1e-6 >= i.at)
				{
					invocations.Remove(i);
					if (i.owner) Call(i.owner, () => Method(i.owner.GetType(), i.method, 0).Invoke(i.owner, null));
				}
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && frame > r.after && now + 1e-6 >= r.until) Step(r);
			foreach (GameObject g in objects.ToList())
				if (g.loaded && g.activeInHierarchy)
					foreach (Component c in g.components.ToList())
					{
						if (c is Animation a && a.enabled) a.Advance(seconds);
						if (c is AudioSource s) s.Advance();
					}
			// OnGUI runs once per frame here, while Unity calls it at least twice a frame, for
			// layout and repaint, and again for each input event.
			foreach (MonoBehaviour b in Behaviours()) if (Live(b) && b.started) Send(b, "OnGUI");
			while (doomed.Count > 0)
			{
				Object o = doomed[0];
				doomed.RemoveAt(0);
				DestroyNow(o);
			}
			Input.EndFrame();
		}

		public static void Press(float x, float y) { Input.Press(new Vector2(x, y)); }

		public static void Move(float x, float y) { Input.Move(new Vector2(x, y)); }

		public static void Release() { Input.Release(); }

		/// <summary>Makes the asset known to Resources.Load under the path; a GameObject leaves the scene and becomes a prefab.</summary>
		public static void Register(string path, Object asset)
		{
			resources[path] = asset;
			if (asset is GameObject g) MakeAsset(g);
		}

		public static AudioClip MakeAudioClip(string name, float length) { return new AudioClip { name = name, length = length }; }

		public static AnimationClip MakeAnimationClip(string name, float length) { return new AnimationClip { name = name, length = length }; }

		public static Texture2D MakeTexture(string name) { return new Texture2D { name = name }; }

		/// <summary>The scene's objects, in the order they were made.</summary>
		public static GameObject[] Objects() { return objects.Where(g => !g.destroyed).ToArray(); }

		/// <summary>Empties the scene and starts the engine's clock, input and settings afresh.</summary>
		public static void Clear()
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			invocations.Clear();
			resources.Clear();
			OpenedURLs.Clear();
			Drawn.Clear();
			Errors.Clear();
			Quitting = false;
			Platform = RuntimePlatform.Android;
			frame = 0;
			now = 0;
			Time.deltaTime = 0;
			Time.time = 0;
			Input.Reset();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			SystemInfo.supportsRenderTextures = true;
		}

		// ---- the objects' life ----

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.Where(g => g.loaded && g.activeInHierarchy)
				.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(Live).ToList();
		}

		static bool Live(Behaviour b) { return !b.destroyed && !b.dying && b.enabled && b.go.loaded && b.go.activeInHierarchy; }

		/// <summary>Objects that the host made come alive at the next frame, as a loaded scene does.</summary>
		static void Load()
		{
			var fresh = objects.Where(g => !g.loaded).ToList();
			foreach (GameObject g in fresh) g.loaded = true;
			foreach (GameObject g in fresh) foreach (Component c in g.components.ToList()) Wake(c);
		}

		/// <summary>Awake once it lives on an active object, then OnEnable / OnDisable as it turns on or off.</summary>
		internal static void Wake(Component c)
		{
			if (!c.awoken && !c.dying && c.go.loaded && c.go.inScene && c.go.activeInHierarchy)
			{
				c.awoken = true;
				Send(c, "Awake");
			}
			Refresh(c);
		}

		internal static void Refresh(Component c)
		{
			if (!(c is Behaviour b) || !c.awoken) return;
			bool on = b.enabled && !c.dying && c.go.loaded && c.go.activeInHierarchy;
			if (on == c.enabledSent) return;
			c.enabledSent = on;
			Send(c, on ? "OnEnable" : "OnDisable");
		}

		internal static void ChangeActive(GameObject root, Action change)
		{
			change();
			foreach (GameObject g in root.Tree())
				foreach (Component c in g.components.ToList())
				{
					Wake(c);
					if (!g.activeInHierarchy) routines.RemoveAll(r => r.owner == c);
				}
		}

		internal static void MakeAsset(GameObject root)
		{
			foreach (GameObject g in root.Tree())
			{
				g.inScene = false;
				objects.Remove(g);
			}
		}

		internal static void DestroyLater(Object o)
		{
			if (!ReferenceEquals(o, null)) doomed.Add(o);
		}

		internal static void DestroyNow(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			// Destroying a Transform is ignored without a word; Unity also refuses but logs an
			// error.
			if (o is Transform) return;
			var parts = o is GameObject g ? g.Tree().SelectMany(x => x.components).ToList()
				: o is Component one ? new List<Component> { one } : new List<Component>();
			foreach (Component c in parts) { c.dying = true; Refresh(c); }
			foreach (Component c in parts) if (c.awoken) Send(c, "OnDestroy");
			foreach (Component c in parts)
			{
				c.destroyed = true;
				if (!(c is Transform)) c.go.components.Remove(c);
			}
			routines.RemoveAll(r => r.owner.dying);
			invocations.RemoveAll(i => i.owner.dying);
			if (o is GameObject root)
			{
				foreach (GameObject x in root.Tree()) { x.destroyed = true; objects.Remove(x); }
				if (root.transform.parentTransform != null) root.transform.parentTransform.children.Remove(root.transform);
			}
			o.destroyed = true;
		}

		// ---- messages, coroutines, Invoke ----

		/// <summary>The method of that name on the type, most derived first, private methods of base classes included.</summary>
		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (!methods.TryGetValue(key, out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				methods[key] = found;
			}
			return found;
		}

		internal static void Send(Component c, string message)
		{
			if (!(c is MonoBehaviour)) return;
			MethodInfo m = Method(c.GetType(), message, 0);
			if (m != null) Call(c, () => m.Invoke(c, null));
		}

		internal static void Send(GameObject g, string message)
		{
			foreach (Component c in g.components.ToList()) Send(c, message);
		}

		static void Call(Component c, Action action)
		{
			try { action(); }
			catch (TargetInvocationException e) { Fail(e.InnerException); }
			catch (Exception e) { Fail(e); }
		}

		static void Fail(Exception e)
		{
			Errors.Add(e);
			Debug.LogError(e);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			bool more = false;
			Call(r.owner, () => more = r.body.MoveNext());
			if (!more) { routines.Remove(r); return; }
			r.after = frame;
			// Only WaitForSeconds waits for time, and any other yielded value resumes the routine
			// on the next frame. Unity instead resumes after WaitForEndOfFrame later in the same
			// frame, and waits for a yielded IEnumerator to run to its end.
			r.until = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
		}

		internal static void Later(MonoBehaviour owner, string method, float time)
		{
			invocations.Add(new Invocation { owner = owner, method = method, at = now + time });
		}

		// ---- Instantiate ----

		/// <summary>Copies the object with its children and components; copied references into the copied hierarchy point to the copies.</summary>
		internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			GameObject root = CloneTree(original, null, map, pairs);
			root.name = original.name + "(Clone)";
			root.transform.position = position ?? original.transform.position;
			root.transform.rotation = rotation ?? original.transform.rotation;
			foreach (var (source, copy) in pairs) CopyFields(source, copy, map);
			var tree = root.Tree();
			foreach (GameObject g in tree) g.loaded = true;
			foreach (GameObject g in tree) foreach (Component c in g.components.ToList()) Wake(c);
			return root;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			var g = new GameObject(source.name) { layer = source.layer, self = source.self };
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localScale = source.transform.localScale;
			g.transform.rotation = source.transform.rotation;
			if (parent != null)
			{
				g.transform.parentTransform = parent;
				parent.children.Add(g.transform);
			}
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(copy);
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, g.transform, map, pairs);
			return g;
		}

		/// <summary>A script's public fields, and the engine's own state, as Unity serializes them.</summary>
		static void CopyFields(Component source, Component copy, Dictionary<object, object> map)
		{
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private fields of scripts are always skipped, even those that Unity
					// serializes because they carry SerializeField. Fields of the engine's own
					// types are copied whether public or not.
					if (f.IsNotSerialized || f.IsInitOnly || (!engine && !f.IsPublic)) continue;
					if (CopyValue(f.GetValue(source), f.FieldType, map, out object value)) f.SetValue(copy, value);
				}
			}
			copy.CopiedFrom(source);
		}

		static bool CopyValue(object value, Type type, Dictionary<object, object> map, out object copy)
		{
			copy = value;
			if (value == null || value is string || type.IsValueType) return true;
			if (value is Object o)
			{
				if (map.TryGetValue(o, out object mapped)) copy = mapped;
				return true;
			}
			if (value is Array array)
			{
				Type element = type.GetElementType();
				var result = Array.CreateInstance(element, array.Length);
				for (int i = 0; i < array.Length; i++)
					if (CopyValue(array.GetValue(i), element, map, out object item)) result.SetValue(item, i);
				copy = result;
				return true;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type element = type.GetGenericArguments()[0];
				var result = (IList)Activator.CreateInstance(type);
				foreach (object x in (IList)value)
					result.Add(CopyValue(x, element, map, out object item) ? item : null);
				copy = result;
				return true;
			}
			if (type.IsSerializable && !typeof(Delegate).IsAssignableFrom(type) && type.Assembly != typeof(object).Assembly)
			{
				object result = RuntimeHelpers.GetUninitializedObject(type);
				// Only the public fields of a nested serializable object are copied, so its
				// SerializeField private fields keep their default values instead of being copied
				// as Unity does.
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (CopyValue(f.GetValue(value), f.FieldType, map, out object item)) f.SetValue(result, item);
				copy = result;
				return true;
			}
			return false;
		}
	}
}
