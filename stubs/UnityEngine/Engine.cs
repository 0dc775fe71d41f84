// Stand-in for Unity's UnityEngine, not Unity: the engine loop that Unity runs itself. The host
// program registers scenes and prefabs, loads the first scene and calls frame() once per frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		private static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		private static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		private static List<MonoBehaviour> _loaded;
		private static int _pendingScene = -1;
		private static AsyncOperation _pendingOperation;

		/// <summary>The root objects of the scene, persistent ones included.</summary>
		public static GameObject[] sceneRoots { get { return roots.ToArray(); } }

		/// <summary>Where exceptions thrown by script messages go (the host prints them).</summary>
		public static Action<Exception> exceptionHandler = e => Console.Error.WriteLine(e);

		/// <summary>Registers the builder of a scene: it creates the scene's objects.</summary>
		public static void registerScene(int index, Action builder) { scenes[index] = builder; }

		/// <summary>Runs a builder as Unity loads a scene: objects made inside wake only after it ends.</summary>
		public static void build(Action builder)
		{
			_loaded = new List<MonoBehaviour>();
			try { builder(); }
			finally
			{
				List<MonoBehaviour> loaded = _loaded;
				_loaded = null;
				foreach (MonoBehaviour b in loaded)
					if (!b.awoken && b.gameObject.live) wake(b);
			}
		}

		/// <summary>Takes a built object out of the scene, as a prefab template.</summary>
		public static GameObject prefab(GameObject go)
		{
			roots.Remove(go);
			go.template = true;
			return go;
		}

		/// <summary>Registers a prefab template for Resources.Load&lt;GameObject&gt;(path).</summary>
		public static void registerPrefab(string path, GameObject go) { prefabs[path] = prefab(go); }

		public static void loadScene(int index)
		{
			foreach (GameObject root in roots.ToArray())
				if (!root.persistent) destroyNow(root);
			build(scenes[index]);
		}

		/// <summary>
		/// Runs one frame: Start, Update, LateUpdate, coroutines, Invoke, physics, destroys, then a
		/// scene load, after which the coroutines waiting for it go on.
		/// </summary>
		public static void frame()
		{
			// Every frame here lasts exactly timeScale/60 seconds, so 1/60 at timeScale 1 and 0
			// when paused, whereas Unity measures the real time of each frame.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			for (bool any = true; any;)
			{
				any = false;
				foreach (MonoBehaviour b in behaviours.ToArray())
				{
					if (b.started || !b.awoken || b.destroyed || !b.enabled || !b.gameObject.live || doomed(b)) continue;
					b.started = any = true;
					send(b, "Start");
				}
			}
			MonoBehaviour[] active = behaviours.Where(b => b.started).ToArray();
			foreach (MonoBehaviour b in active)
				if (!b.destroyed && b.enabled && b.gameObject.live) send(b, "Update");
			foreach (MonoBehaviour b in active)
				if (!b.destroyed && b.enabled && b.gameObject.live) send(b, "LateUpdate");
			stepCoroutines();
			stepInvokes();
			// Physics steps once per frame, after Update and LateUpdate. Unity steps 2D physics on
			// its fixed timestep before Update.
			Physics2D.step();
			stepDestroys(Time.deltaTime);
			Input.endFrame();
			if (_pendingScene >= 0)
			{
				int scene = _pendingScene;
				_pendingScene = -1;
				loadScene(scene);
				_pendingOperation.isDone = true;
				// The whole scene is loaded at the end of the frame that asked for it, and isDone
				// is set at once. Unity's asynchronous load completes in a later frame.
				foreach (Coroutine c in coroutines.Where(c => c.wait == _pendingOperation).ToArray()) advance(c);
				// What the new scene's Awake destroyed is gone before the player sees it.
				stepDestroys(0);
			}
		}

		/// <summary>The application quits: OnApplicationQuit, then every object goes (OnDisable, OnDestroy).</summary>
		public static void quit()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.awoken && !b.destroyed) send(b, "OnApplicationQuit");
			foreach (GameObject root in roots.ToArray()) destroyNow(root);
		}

		/// <summary>
		/// Destroyed this frame (it goes at the end of the frame): in Unity it then gets no Start and
		/// touches nothing in physics, which ran before.
		/// </summary>
		internal static bool doomed(Component c)
		{
			if (c.doomed) return true;
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.gameObject.doomed) return true;
			return false;
		}

		internal static AsyncOperation requestScene(int index)
		{
			_pendingScene = index;
			return _pendingOperation = new AsyncOperation();
		}

		// ---- messages ----

		private static MethodInfo method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name);
				if (found != null) break;
			}
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a script message by name on the most derived class that declares it; exceptions are logged.</summary>
		internal static void send(object target, string name, params object[] args)
		{
			MethodInfo m = method(target.GetType(), name);
			if (m == null) return;
			try { m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		internal static void added(Component c)
		{
			if (c is Collider2D collider) Physics2D.colliders.Add(collider);
			if (c is Rigidbody2D body) Physics2D.bodies.Add(body);
			if (!(c is MonoBehaviour b)) return;
			behaviours.Add(b);
			if (_loaded != null) _loaded.Add(b);
			else if (b.gameObject.live) wake(b);
		}

		private static void wake(MonoBehaviour b)
		{
			b.awoken = true;
			send(b, "Awake");
			if (b.enabled && !b.destroyed && b.gameObject.live) send(b, "OnEnable");
		}

		internal static void liveChanged(GameObject go, bool was)
		{
			if (_loaded != null || go.live == was) return;
			bool live = !was;
			foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
			{
				if (b.destroyed || b.gameObject.live != live) continue;
				if (live && !b.awoken) wake(b);
				else if (b.enabled && b.awoken) send(b, live ? "OnEnable" : "OnDisable");
				if (!live) coroutines.RemoveAll(c => c.owner == b);
			}
		}

		internal static void enabledChanged(Behaviour behaviour)
		{
			if (behaviour is MonoBehaviour b && b.awoken && !b.destroyed && b.gameObject.live)
				send(b, b.enabled ? "OnEnable" : "OnDisable");
		}

		// ---- Invoke and coroutines ----

		internal static void invoke(MonoBehaviour owner, string name, float time) { invokes.Add((owner, name, time)); }

		internal static void cancelInvoke(MonoBehaviour owner, string name)
		{
			invokes.RemoveAll(i => i.owner == (object) owner && (name == null || i.method == name));
		}

		private static void stepInvokes()
		{
			if (Time.deltaTime == 0) return;
			var due = new List<(MonoBehaviour owner, string method, float time)>();
			for (int i = 0; i < invokes.Count; i++)
			{
				var item = invokes[i];
				item.time -= Time.deltaTime;
				invokes[i] = item;
				if (item.time <= 0) due.Add(item);
			}
			foreach (var item in due)
			{
				int index = invokes.FindIndex(i => ReferenceEquals(i.owner, item.owner) && i.method == item.method && i.time == item.time);
				if (index < 0) continue;
				invokes.RemoveAt(index);
				if (!item.owner.destroyed) send(item.owner, item.method);
			}
		}

		internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			advance(c);
			return c;
		}

		private static void advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more) coroutines.Remove(c);
			else c.wait = c.routine.Current;
		}

		private static void stepCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!coroutines.Contains(c)) continue;
				// A WaitForSeconds counts down in place, so yielding the same instance again
				// resumes at once here, while Unity lets a cached instance be reused. Any other
				// yielded value, a Coroutine included, resumes next frame, whereas Unity waits for
				// a yielded coroutine to finish.
				if (c.wait is WaitForSeconds w && (w.seconds -= Time.deltaTime) > 0) continue;
				if (c.wait is AsyncOperation op && !op.isDone) continue;
				advance(c);
			}
		}

		// ---- Destroy ----

		internal static void destroy(Object obj, float t)
		{
			if (obj == null) return;
			if (t <= 0) obj.doomed = true;
			destroys.Add((obj, t));
		}

		private static void stepDestroys(float elapsed)
		{
			for (int i = 0; i < destroys.Count; i++)
				destroys[i] = (destroys[i].obj, destroys[i].time - elapsed);
			for (int guard = 0; guard < 100; guard++)
			{
				var due = destroys.Where(d => d.time <= 0).ToList();
				if (due.Count == 0) break;
				destroys.RemoveAll(d => d.time <= 0);
				foreach (var d in due) destroyNow(d.obj);
			}
		}

		/// <summary>Destroys at once: OnDisable and OnDestroy, children included.</summary>
		internal static void destroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				MonoBehaviour[] scripts = go.GetComponentsInChildren<MonoBehaviour>(true);
				bool live = go.live;
				foreach (MonoBehaviour b in scripts)
					if (live && b.awoken && b.enabled && b.gameObject.live && !b.destroyed) send(b, "OnDisable");
				foreach (MonoBehaviour b in scripts)
					if (b.awoken && !b.destroyed) send(b, "OnDestroy");
				foreach (Component c in go.GetComponentsInChildren<Component>(true))
				{
					retire(c);
					c.gameObject.destroyed = true;
				}
				Transform parent = go.transform.parent;
				if ((object) parent != null) parent.children.RemoveAll(t => ReferenceEquals(t, go.transform));
				else roots.RemoveAll(r => ReferenceEquals(r, go));
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b && b.awoken && !b.destroyed)
				{
					if (b.enabled && b.gameObject.live) send(b, "OnDisable");
					send(b, "OnDestroy");
				}
				retire(c);
				c.gameObject.components.RemoveAll(o => ReferenceEquals(o, c));
			}
			else if (obj is ScriptableObject)
			{
				obj.destroyed = true;
				send(obj, "OnDestroy");
			}
		}

		private static void retire(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour b)
			{
				behaviours.RemoveAll(o => ReferenceEquals(o, b));
				invokes.RemoveAll(i => i.owner == (object) b);
				coroutines.RemoveAll(co => co.owner == b);
			}
			if (c is Collider2D collider) Physics2D.colliders.RemoveAll(o => ReferenceEquals(o, collider));
			if (c is Rigidbody2D body) Physics2D.bodies.RemoveAll(o => ReferenceEquals(o, body));
		}

		// ---- Instantiate ----

		internal static Object instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component) original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = cloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component from) copyFields(from, (Component) pair.Value, map);
			if (position.HasValue) clone.transform.position = position.Value;
			if (rotation.HasValue) clone.transform.rotation = rotation.Value;
			foreach (Component c in clone.GetComponentsInChildren<Component>(true))
				if (!(c is Transform)) added(c);
			return original is GameObject ? clone : (Object) map[original];
		}

		private static GameObject cloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			go.tag = source.tag;
			go.layer = source.layer;
			if (!source.activeSelf) go.SetActive(false);
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component) Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (Transform child in source.transform.children) cloneTree(child.gameObject, go.transform, map);
			return go;
		}

		private static void copyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool stub = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool copied = stub ? !internalFields.Contains(f.Name) : (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute));
					if (copied && !typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(to, remap(f.GetValue(from), map));
				}
			}
		}

		private static readonly HashSet<string> internalFields = new HashSet<string> { "children", "_parent", "awoken", "started" };

		private static object remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
			if (value is Events.UnityEventBase e) return e.fresh();
			// Only arrays of Object get a fresh copy. Other arrays and any List are shared by the
			// clone and its source, while Unity's Instantiate gives the clone its own copies of
			// serialized arrays and lists.
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array copy = (Array) a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public class ResourceRequest : AsyncOperation { }
}
