// Stand-in for the Unity player itself: the host side that loads scenes, runs the frame loop and
// calls the scripts' messages. The example (the host's part) drives it; the scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Every frame here advances game time by exactly this step and runs FixedUpdate at most
		/// once. Unity's frames vary in length and may run FixedUpdate several times or not at all.
		/// </summary>
		public const float FixedStep = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool buildingPrefabs;
		static long lastId;
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		static int sceneToLoad = -1;

		// Where Debug.Log and the errors go (the console by default).
		public static Action<string> Output = Console.WriteLine;
		public static readonly List<string> Errors = new List<string>();
		public static bool QuitRequested { get; internal set; }
		// How many scenes were loaded, a reload of the same one included.
		public static int Loads { get; private set; }

		internal static long NextId() { return ++lastId; }
		internal static void Print(string line) { Output(line); }
		internal static void Error(string line) { Errors.Add(line); Output("ERROR: " + line); }

		// Everything in the loaded scenes that is not destroyed, in creation order.
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.Alive); } }

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		internal static string SceneName(int index) { return scenes[index].Key; }
		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }
		internal static void RequestLoad(int index) { sceneToLoad = index; }

		// Objects created inside build are templates: never found, updated or awoken.
		public static void Prefabs(Action build)
		{
			buildingPrefabs = true;
			try { build(); } finally { buildingPrefabs = false; }
		}

		public static void AddResource(string path, Object asset) { resources[path] = asset; }
		internal static Object Resource(string path)
		{
			Object asset;
			if (!resources.TryGetValue(path, out asset)) resources[path] = asset = new Texture2D { name = path };
			return asset;
		}

		// Clears everything, as a new player would start (tests start each game afresh).
		public static void Reset()
		{
			objects.Clear(); destroys.Clear(); invokes.Clear(); Errors.Clear();
			resources.Clear(); scenes.Clear();
			sceneToLoad = -1; QuitRequested = false;
			Time.timeScale = 1; Time.time = 0; Time.deltaTime = 0;
			Application.loadedLevel = 0;
			GUIUtility.hotControl = 0;
			Input.Clear();
			PlayerPrefs.Reload();
		}

		public static void LoadScene(int index)
		{
			sceneToLoad = -1;
			Loads++;
			foreach (GameObject o in objects.Where(o => o.Alive && !o.transform.root.gameObject.kept).ToList()) Kill(o);
			objects.RemoveAll(o => !o.Alive);
			Application.loadedLevel = index;
			int first = objects.Count;
			scenes[index].Value();
			foreach (GameObject o in objects.Skip(first).ToList()) Awaken(o);
		}

		internal static void Awaken(GameObject o)
		{
			if (o.awoken || o.prefab || !o.activeInHierarchy) return;
			o.awoken = true;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) Awake(b);
			foreach (Transform child in o.transform.children.ToList()) Awaken(child.gameObject);
		}

		internal static void Awake(MonoBehaviour b) { Call(b, "Awake", null); }

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = CloneTree((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Awaken(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			if (parent != null) copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components.Where(c => !(c is Transform))) copy.Attach(c.Clone());
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform);
			return copy;
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject o = (GameObject)obj;
			foreach (Transform child in o.transform.children.ToList()) Kill(child.gameObject);
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>()) if (o.awoken) Call(b, "OnDestroy", null);
			o.destroyed = true;
			if (o.transform.parent != null) o.transform.parent.children.Remove(o.transform);
		}

		internal static void ScheduleInvoke(MonoBehaviour b, string methodName, float time)
		{
			invokes.Add(Tuple.Create(b, methodName, Time.time + time));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { routine = routine, methodName = methodName };
			b.coroutines.Add(c);
			Step(b, c);
			return c;
		}

		static void Step(MonoBehaviour b, Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.stopped = true; return; }
			}
			catch (Exception e)
			{
				c.stopped = true;
				Error(Describe(e));
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds, a nested coroutine included, resumes on the
			// next frame. Unity would hold a routine that yields a started coroutine until that
			// coroutine ends.
			c.resumeAt = wait != null ? Time.time + wait.seconds : Time.time;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				if (m != null) return m;
			}
			return null;
		}

		// SendMessage: every script of the object that has the method; a numeric value takes the parameter's type.
		internal static void Send(GameObject o, string methodName, object value, bool requireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = FindMethod(b.GetType(), methodName);
				if (m == null) continue;
				received = true;
				object[] args = null;
				if (m.GetParameters().Length == 1)
				{
					Type p = m.GetParameters()[0].ParameterType;
					object arg = value;
					if (arg != null && p != arg.GetType() && p.IsPrimitive && arg.GetType().IsPrimitive)
						arg = Convert.ChangeType(p == typeof(int) || p == typeof(long) ? Math.Truncate(Convert.ToDouble(arg)) : arg, p);
					args = new object[] { arg };
				}
				object result;
				try { result = m.Invoke(b, args); }
				catch (TargetInvocationException e) { throw e.InnerException; }
				if (result is IEnumerator routine) StartCoroutine(b, routine, null);
			}
			if (!received && requireReceiver) Error("SendMessage " + methodName + " has no receiver!");
		}

		// A message called by the player itself: an exception is logged and the frame goes on.
		internal static void Call(MonoBehaviour b, string methodName, object value)
		{
			MethodInfo m = FindMethod(b.GetType(), methodName);
			if (m == null || (m.GetParameters().Length == 1) != (value != null)) return;
			try
			{
				object result = m.Invoke(b, value == null ? null : new[] { value });
				if (result is IEnumerator routine) StartCoroutine(b, routine, null);
			}
			catch (TargetInvocationException e) { Error(Describe(e.InnerException)); }
		}

		// Runs a handler from the host (a button's click) as the player would.
		public static void Run(Action action)
		{
			try { action(); }
			catch (Exception e) { Error(Describe(e)); }
		}

		static string Describe(Exception e)
		{
			return e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
		}

		static List<MonoBehaviour> Running()
		{
			return objects.Where(o => o.awoken).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.Running).ToList();
		}

		static void StartPending()
		{
			foreach (MonoBehaviour b in Running().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
		}

		// One frame of 0.02 s of game time; input, if given, is handled after Start and before Update (as NGUI's clicks).
		public static void Frame(Action input = null)
		{
			Time.deltaTime = FixedStep * Time.timeScale;
			Time.time += Time.deltaTime;
			StartPending();
			if (Time.timeScale > 0)
			{
				foreach (MonoBehaviour b in Running().Where(b => b.started)) Call(b, "FixedUpdate", null);
				Physics2D.Step(Time.deltaTime);
			}
			StartPending();
			if (input != null) Run(input);
			// No LateUpdate is sent here, though Unity sends it after every frame's Update.
			foreach (MonoBehaviour b in Running().Where(b => b.started)) Call(b, "Update", null);
			foreach (Animator a in objects.Where(o => o.awoken && o.activeInHierarchy).SelectMany(o => o.components.OfType<Animator>()).ToList())
				a.Tick(Time.deltaTime);
			foreach (var i in invokes.Where(i => i.Item3 <= Time.time).ToList())
			{
				invokes.Remove(i);
				if (i.Item1.Alive) Call(i.Item1, i.Item2, null);
			}
			foreach (MonoBehaviour b in objects.Where(o => o.Alive).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
			{
				foreach (Coroutine c in b.coroutines.ToList())
					if (!c.stopped && b.Alive && c.resumeAt <= Time.time) Step(b, c);
				b.coroutines.RemoveAll(c => c.stopped);
			}
			invokes.RemoveAll(i => !i.Item1.Alive);
			GUI.BeginFrame();
			foreach (MonoBehaviour b in Running())
			{
				GUI.matrix = Matrix4x4.identity;
				// OnGUI is called once per script per frame here, while Unity calls it for each
				// GUI event, at least once for layout and once for repaint.
				Call(b, "OnGUI", null);
			}
			GUI.EndFrame();
			foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList())
			{
				destroys.Remove(d);
				Kill(d.Key);
			}
			objects.RemoveAll(o => o.destroyed);
			Input.EndFrame();
			if (sceneToLoad >= 0) LoadScene(sceneToLoad);
		}
	}
}
