// Stand-in for Unity's UnityEngine, not Unity: the object model (Object, GameObject, Component,
// Behaviour, MonoBehaviour, ScriptableObject) with the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		private string _name;
		internal bool destroyed, doomed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object) a == null || a.destroyed, bNull = (object) b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0f) { Engine.destroy(obj, t); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null && go.transform.parent == null) go.persistent = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T) Engine.instantiate(original, null, null); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T) Engine.instantiate(original, position, rotation);
		}

	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent, template;
		private bool _active = true;
		private readonly Transform _transform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			_transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			_transform.gameObject = this;
			components.Add(_transform);
			Engine.roots.Add(this);
			foreach (Type type in types)
				if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>In the scene (not a prefab template) and active in the hierarchy.</summary>
		internal bool live
		{
			get
			{
				Transform root = _transform;
				while (root.parent != null) root = root.parent;
				return !root.gameObject.template && !destroyed && activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (_active == value) return;
			bool was = live;
			_active = value;
			Engine.liveChanged(this, was);
		}

		public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component) Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.added(c);
			return c;
		}

		public T GetComponent<T>() { return (T) (object) GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T GetComponentInChildren<T>() { return (T) (object) find(typeof(T), _transform); }

		private static Component find(Type type, Transform t)
		{
			Component own = t.gameObject.GetComponent(type);
			if (own != null) return own;
			foreach (Transform child in t.children)
			{
				if (!child.gameObject.activeSelf) continue;
				Component c = find(type, child);
				if (c != null) return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			collect(_transform, list, includeInactive);
			return list.ToArray();
		}

		private static void collect<T>(Transform t, List<T> list, bool includeInactive)
		{
			foreach (Component c in t.gameObject.components)
				if (c is T item && !c.destroyed) list.Add(item);
			foreach (Transform child in t.children)
				if (includeInactive || child.gameObject.activeSelf) collect(child, list, includeInactive);
		}

		/// <summary>
		/// Matches the whole name only. Unity reads a name that contains '/' as a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject root in Engine.roots.ToArray())
			{
				GameObject found = find(root.transform, name);
				if (found != null) return found;
			}
			return null;
		}

		private static GameObject find(Transform t, string name)
		{
			if (!t.gameObject.activeSelf || t.gameObject.destroyed) return null;
			if (t.gameObject.name == name) return t.gameObject;
			foreach (Transform child in t.children)
			{
				GameObject found = find(child, name);
				if (found != null) return found;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		/// <summary>
		/// Only the getter is overridden, so setting a component's name stores it on the component
		/// and leaves its GameObject's name unchanged. In Unity, setting it renames the GameObject.
		/// </summary>
		public override string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				Engine.enabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.invoke(this, methodName, time); }
		public void CancelInvoke() { Engine.cancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Engine.cancelInvoke(this, methodName); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine); }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T instance = (T) Activator.CreateInstance(typeof(T), true);
			// Sends only Awake. Unity also calls OnEnable on a newly created ScriptableObject.
			Engine.send(instance, "Awake");
			return instance;
		}
	}
}
