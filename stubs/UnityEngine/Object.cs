// Stand-in for the Unity engine (not Unity's code): objects, game objects, components and behaviours,
// written from what the scripts in src/ call. Player.cs runs their life and their frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Destroyed at the end of the frame; a GameObject goes with its children and components.</summary>
		public static void Destroy(Object obj) { Player.DestroyLater(obj); }

		public static void DestroyImmediate(Object obj) { Player.DestroyNow(obj); }

		/// <summary>Nothing to do: the scripts load no scenes.</summary>
		public static void DontDestroyOnLoad(Object target) { }

		/// <summary>
		/// This casts to GameObject, so instantiating a component throws InvalidCastException here;
		/// Unity copies the component's whole object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) { return Player.Clone((GameObject)original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Player.Clone((GameObject)original, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, loaded, inScene = true;
		public int layer;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Player.objects.Add(this);
		}

		/// <summary>Its own flag; its components run only while it and all its parents are active.</summary>
		public bool active
		{
			get { return self; }
			set { Player.ChangeActive(this, () => self = value); }
		}

		internal bool activeInHierarchy
		{
			get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActiveRecursively(bool state)
		{
			Player.ChangeActive(this, () => { foreach (GameObject g in Tree()) g.self = state; });
		}

		/// <summary>This object and all below it, parents first.</summary>
		internal List<GameObject> Tree()
		{
			var list = new List<GameObject> { this };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform child in list[i].transform.children) list.Add(child.gameObject);
			return list;
		}

		internal void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			Player.Wake(c);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T), true);
			Attach(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Player.objects)
				if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started, enabledSent, dying;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }

		/// <summary>This object's and its children's components, active objects only.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var found = new List<T>();
			foreach (GameObject g in go.Tree())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T t && !c.destroyed) found.Add(t);
			return found.ToArray();
		}

		/// <summary>Engine state that a field copy can't carry over to an instantiated copy.</summary>
		internal virtual void CopiedFrom(Component source) { }
	}

	public class Behaviour : Component
	{
		bool enabledSelf = true;

		public bool enabled
		{
			get { return enabledSelf; }
			set { enabledSelf = value; Player.Refresh(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs to its first yield at once.</summary>
		public void StartCoroutine(IEnumerator routine) { Player.StartRoutine(this, routine); }

		public void StartCoroutine(string methodName) { StartRoutine(methodName); }

		public void StartCoroutine(string methodName, object value) { StartRoutine(methodName, value); }

		void StartRoutine(string methodName, params object[] args)
		{
			var body = (IEnumerator)Player.Method(GetType(), methodName, args.Length).Invoke(this, args);
			StartCoroutine(body);
		}

		public void Invoke(string methodName, float time) { Player.Later(this, methodName, time); }

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		/// <summary>
		/// Rotation is kept per object and never combined with the parent's, unlike Unity's
		/// rotation, which is the world rotation.
		/// </summary>
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 position
		{
			// The world position here is the parents' positions added up; Unity also applies the
			// parents' rotation and scale, which this ignores.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting it keeps the world position; under an asset the object becomes part of that asset.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				Player.ChangeActive(gameObject, () =>
				{
					if (parentTransform != null) parentTransform.children.Remove(this);
					parentTransform = value;
					if (value != null) value.children.Add(this);
				});
				position = world;
				if (value != null && !value.gameObject.inScene) Player.MakeAsset(gameObject);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

		public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
	}
}
