// Stand-in for the Unity engine's object model (UnityEngine): game objects, components, transforms and
// scripts, with no renderer and no physics. It holds only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Copies the object with its children and components; public fields are copied, and those that
		/// point into the copied hierarchy point at the copy.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object {
			GameObject root = original is Component c ? c.gameObject : (GameObject)(Object)original;
			var map = new Dictionary<Object, Object>();
			var made = new List<(Component from, Component to)>();
			GameObject copy = Copy(root, null, map, made);
			copy.name = root.name + "(Clone)";
			copy.transform.position = root.transform.position;
			foreach (var (from, to) in made) {
				if (from is Transform) continue;
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
						object v = f.GetValue(from);
						if (v is Object o && map.ContainsKey(o)) v = map[o];
						f.SetValue(to, v);
					}
				if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			}
			foreach (var (from, to) in made)
				if (!(to is Transform)) Engine.Added(to);
			return (T)map[original];
		}

		static GameObject Copy(GameObject from, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> made) {
			var go = new GameObject(from.name);
			go.tag = from.tag;
			go.activeSelf = from.activeSelf;
			map[from] = go;
			go.transform.SetParent(parent);
			go.transform.localPosition = from.transform.localPosition;
			go.transform.localScale = from.transform.localScale;
			go.transform.rotation = from.transform.rotation;
			foreach (Component c in from.components) {
				Component to = c is Transform ? go.transform : go.Attach((Component)Activator.CreateInstance(c.GetType()));
				map[c] = to;
				made.Add((c, to));
			}
			foreach (Transform child in from.transform.children.ToArray())
				Copy(child.gameObject, go.transform, map, made);
			return go;
		}

		/// <summary>Destroys the game object at the end of the frame, or after t seconds.</summary>
		public static void Destroy(Object obj, float t = 0f) {
			if (!(obj is GameObject go) || !go) return;
			if (t <= 0f) go.Dying();
			Engine.Doom(go, t);
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool dying;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}

		public bool active { get { return activeSelf; } set { activeSelf = value; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = (T)Attach(new T());
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}

		/// <summary>Calls the named method, with or without the value, on each script of this object.</summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b) Engine.Call(b, methodName, value);
		}

		internal void Dying() {
			dying = true;
			foreach (Transform child in transform.children) child.gameObject.Dying();
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	/// <summary>Position, scale and rotation; a child keeps its offset from its parent.</summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		internal Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform p) {
			Vector3 world = position;
			if (parent != null) parent.children.Remove(this);
			parent = p;
			if (p != null) p.children.Add(this);
			position = world;
		}

		public Transform GetChild(int index) { return children[index]; }
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	/// <summary>A script: the engine calls its Awake, Start, Update, OnGUI and messages by name.</summary>
	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) { Engine.Later(this, methodName, time); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Routine(this, routine); }
	}

	public sealed class Coroutine { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}
}
