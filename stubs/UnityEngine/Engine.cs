// Stand-in for the Unity engine: the frame loop, life cycle, scenes and the host API (Engine is not Unity's),
// with Time, Application and Debug, and the SceneManagement namespace GSConfig imports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float time; }

		internal const float Epsilon = 1e-4f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<AsyncOperation> asyncOps = new List<AsyncOperation>();
		internal static string pendingLoad, loadedScene = "";
		internal static int frame;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool building;

		public static Action<string> Log = Console.WriteLine;
		public static bool QuitRequested { get; internal set; }
		public static IEnumerable<GameObject> Objects => objects.ToArray();

		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		// Destroys all but DontDestroyOnLoad objects, builds the scene, then runs Awake/OnEnable in creation order.
		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build)) { Debug.Log("Scene '" + name + "' is not registered"); return; }
			foreach (GameObject g in objects.ToArray())
				if (g.trans.parentT == null && !g.persistent) DestroyNow(g);
			loadedScene = name;
			building = true;
			try { build(); }
			finally { building = false; }
			MonoBehaviour[] woken = pending.ToArray();
			pending.Clear();
			foreach (MonoBehaviour mb in woken)
				if (Object.Alive(mb) && mb.go.activeInHierarchy) Activate(mb);
		}

		public static void Step(float dt = 0.05f)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.now += Time.deltaTime;
			Input.BeginFrame();
			foreach (AsyncOperation op in asyncOps)
			{
				if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
				else if (op.allowSceneActivation && !op.activating) { op.activating = true; pendingLoad = op.scene; }
			}
			List<MonoBehaviour> list = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour mb in list)
				if (Live(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in list)
				if (Live(mb) && mb.started) Call(mb, "Update");
			RunCoroutines();
			RunInvokes();
			foreach (MonoBehaviour mb in list)
				if (Live(mb) && mb.started) Call(mb, "LateUpdate");
			for (int i = 0; i < destroyQueue.Count;)
			{
				var (obj, time) = destroyQueue[i];
				if (time > Time.time + Epsilon && Object.Alive(obj)) { i++; continue; }
				destroyQueue.RemoveAt(i);
				DestroyNow(obj);
			}
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				LoadScene(name);
				foreach (AsyncOperation op in asyncOps.Where(o => o.activating)) { op.progress = 1; op.isDone = true; }
				asyncOps.RemoveAll(o => o.isDone);
			}
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Ceiling(seconds / 0.05 - 1e-3); i < n; i++) Step(0.05f);
		}

		// Destroys everything without calls, persistent objects too; keeps the registered scenes.
		public static void Reset()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			destroyQueue.Clear();
			coroutines.Clear();
			invokes.Clear();
			asyncOps.Clear();
			pending.Clear();
			building = false;
			pendingLoad = null;
			loadedScene = "";
			QuitRequested = false;
			frame = 0;
			Input.Clear();
			Time.timeScale = 1;
			Time.now = 0;
			Time.deltaTime = 0;
		}

		// The host reports that a and b touched: OnTriggerEnter on both, each with the other's collider
		// (none while either collider is disabled).
		public static void Trigger(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>() ?? a.AddComponent<BoxCollider>();
			Collider cb = b.GetComponent<Collider>() ?? b.AddComponent<BoxCollider>();
			if (!ca.enabled || !cb.enabled) return;   // a disabled collider takes no triggers
			Send(a, "OnTriggerEnter", new object[] { cb });
			if (Object.Alive(b)) Send(b, "OnTriggerEnter", new object[] { ca });
		}

		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.awoken && mb.enabledRaw && mb.go.activeInHierarchy;

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			if (building) pending.Add(mb);
			else if (mb.go.activeInHierarchy) Activate(mb);
		}

		static void Activate(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (!mb.destroyed && mb.enabledRaw && mb.go.activeInHierarchy) Call(mb, "OnEnable");
		}

		internal static List<(GameObject, bool)> ActiveStates(Transform root)
		{
			var list = new List<(GameObject, bool)>();
			void Walk(Transform t) { list.Add((t.gameObject, t.gameObject.activeInHierarchy)); foreach (Transform c in t.children) Walk(c); }
			Walk(root);
			return list;
		}

		// After an activation change: Awake/OnEnable for what became active, OnDisable for what became inactive.
		internal static void ApplyActive(List<(GameObject, bool)> states)
		{
			foreach (var (g, was) in states)
			{
				if (g.destroyed || g.activeInHierarchy == was) continue;
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (mb.destroyed) continue;
					if (!was)
					{
						if (building && !mb.awoken) { if (!pending.Contains(mb)) pending.Add(mb); }
						else if (g.activeInHierarchy) Activate(mb);
					}
					else if (mb.awoken)
					{
						StopCoroutines(mb);
						if (mb.enabledRaw) Call(mb, "OnDisable");
					}
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b is MonoBehaviour mb && mb.awoken && !mb.destroyed && mb.go.activeInHierarchy)
				Call(mb, mb.enabledRaw ? "OnEnable" : "OnDisable");
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, mb)) co.done = true;
		}

		internal static void DestroyNow(Object obj)
		{
			if (!Object.Alive(obj)) return;
			if (obj is GameObject g)
			{
				if (g.dying) return;
				var all = new List<GameObject>();
				void Walk(Transform t) { all.Add(t.gameObject); t.gameObject.dying = true; foreach (Transform c in t.children) Walk(c); }
				Walk(g.trans);
				foreach (GameObject x in all)
					if (x.activeInHierarchy)
						foreach (MonoBehaviour mb in x.components.OfType<MonoBehaviour>().ToArray())
							if (mb.awoken && mb.enabledRaw && !mb.destroyed) Call(mb, "OnDisable");
				foreach (GameObject x in all)
					foreach (MonoBehaviour mb in x.components.OfType<MonoBehaviour>().ToArray())
						if (mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
				g.trans.parentT?.children.Remove(g.trans);
				g.trans.parentT = null;
				foreach (GameObject x in all)
				{
					foreach (Component c in x.components) c.destroyed = true;
					x.destroyed = true;
					objects.Remove(x);
				}
			}
			else if (obj is Transform)
				Debug.LogError("Destroying the Transform of '" + obj.name + "' is not permitted; destroy the GameObject instead.");
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (mb.enabledRaw && mb.go.activeInHierarchy) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (!Object.Alive(co.owner) || !co.owner.go.activeInHierarchy) co.done = true;
				else if (co.Ready) co.Advance();
			}
			coroutines.RemoveAll(c => c.done);
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.OrderBy(i => i.time).ToArray())
			{
				if (!invokes.Contains(inv)) continue;
				if (Object.Alive(inv.owner) && inv.time > Time.time + Epsilon) continue;
				invokes.Remove(inv);
				if (!Object.Alive(inv.owner)) continue;
				if (Method(inv.owner.GetType(), inv.method, 0) == null)
					Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
				else Call(inv.owner, inv.method);
			}
		}

		// The method by name on every script of the object, with the value if it takes one.
		internal static void Send(GameObject g, string name, object[] args)
		{
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
				if (!mb.destroyed && !Call(mb, name, args) && args.Length > 0) Call(mb, name);
		}

		// Message methods are found by name, private ones too (cached per type).
		internal static MethodInfo Method(Type type, string name, int argc)
		{
			if (methods.TryGetValue((type, name, argc), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
			return methods[(type, name, argc)] = m;
		}

		internal static bool Call(MonoBehaviour target, string name, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), name, args.Length);
			if (m == null) return false;
			try
			{
				if (m.Invoke(target, args) is IEnumerator routine) target.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Report(e.InnerException, target, name); }
			catch (ArgumentException e) { Report(e, target, name); }
			return true;
		}

		// A script's exception is logged and the frame goes on, as in the engine.
		internal static void Report(Exception e, Object target, string where)
		{
			string at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + target.GetType().Name + "." + where + ") " + at);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		internal static double now;
		public static float time => (float)now;
		public static float timeScale { get; set; } = 1;
	}

	public static class Application
	{
		public static void LoadLevel(string name) => Engine.pendingLoad = name;
		/// <summary>
		/// Progress here rises by 0.3 each Step up to 0.9, whatever the scene, where Unity's
		/// follows the real load. It reads 0.3, 0.6 and 0.9 over three Steps; the first Step after
		/// that which finds activation allowed loads the scene at its end and sets isDone.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation { scene = name };
			Engine.asyncOps.Add(op);
			return op;
		}
		public static string loadedLevelName => Engine.loadedScene;
		/// <summary>
		/// This only sets QuitRequested for the host to read, while Unity closes the running
		/// player.
		/// </summary>
		public static void Quit() => Engine.QuitRequested = true;
		/// <summary>
		/// This only logs the link, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
		/// <summary>
		/// This is fixed here, while Unity returns the product name from the player settings.
		/// </summary>
		public static string productName => "Archery";
		/// <summary>
		/// This is always English here, while Unity reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage => SystemLanguage.English;
	}

	public static class Debug
	{
		static void Write(object message) => Engine.Log?.Invoke(message?.ToString() ?? "Null");
		public static void Log(object message) => Write(message);
		/// <summary>
		/// This writes the same line as Log, with no error level or stack trace, unlike Unity,
		/// which logs it as an error.
		/// </summary>
		public static void LogError(object message) => Write(message);
	}
}

namespace UnityEngine.SceneManagement
{
	// Empty: GSConfig imports the namespace and uses nothing from it, and a namespace needs a type to exist in an assembly.
	public static class SceneManager { }
}
