// Stand-in for the Unity engine's player loop: lifecycle messages called by name, frames of 0.02 s with scaled time and fixed
// steps, coroutines, Invoke, scene loading through registered builders, Application, Debug and the inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static partial class EngineLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<(MonoBehaviour owner, string name, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<GameObject> asleep = new List<GameObject>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static int deferring;   // > 0 while a scene builder or Instantiate runs: new objects wake afterwards
		internal static Scene active = new Scene { buildIndex = -1 };
		static int pendingScene = -1;
		static AsyncOperation pendingLoad;

		public static bool QuitRequested { get; internal set; }
		public static IEnumerable<GameObject> AllObjects => objects.ToArray();
		public static GameObject Find(string name) => objects.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		public static void Reset()
		{
			foreach (var g in objects) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
			objects.Clear(); doomed.Clear(); invokes.Clear(); routines.Clear(); asleep.Clear();
			deferring = 0;
			active = new Scene { buildIndex = -1 };
			pendingScene = -1;
			pendingLoad = null;
			Time.now = Time.delta = Time.fixedAcc = Time.frameCount = 0;
			Time.timeScale = 1;
			Input.Clear();
			AudioListener.pause = false;
			AudioListener.volume = 1;
			QuitRequested = false;
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		public static void Frame()
		{
			Input.NewFrame();
			Time.frameCount++;
			// Each frame lasts 0.02 s here, so deltaTime is always 0.02 times timeScale. Unity
			// measures each frame's real duration instead.
			Time.delta = 0.02 * Time.timeScale;
			Time.now += Time.delta;
			var scripts = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach (var b in scripts) if (!b.started && b.live) { b.started = true; Send(b, "Start"); }
			Time.inFixed = true;
			for (Time.fixedAcc += Time.delta; Time.timeScale > 0 && Time.fixedAcc >= 0.02 - 1e-6; Time.fixedAcc -= 0.02)
			{
				foreach (var b in scripts) if (b.started && b.live) Send(b, "FixedUpdate");
				Physics.Drive();
			}
			Time.inFixed = false;
			foreach (var b in scripts) if (b.started && b.live) Send(b, "Update");

			foreach (var c in routines.ToArray())
				if (!c.done && c.frame < Time.frameCount && (c.ready == null || c.ready()))
				{
					if (c.owner.destroyed) c.done = true;
					else Step(c);
				}
			routines.RemoveAll(c => c.done || c.owner.destroyed);

			invokes.RemoveAll(i => i.owner.destroyed);
			foreach (var i in invokes.Where(i => i.due <= Time.now + 1e-6).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(i);
				if (!i.owner.destroyed) Send(i.owner, i.name);
			}

			var dying = doomed.ToArray();
			doomed.Clear();
			foreach (var o in dying) Kill(o);
			if (pendingScene >= 0) LoadNow();
		}

		// Scene loading, at the end of the frame: everything not kept is destroyed, the builder runs, then the new objects wake.
		internal static AsyncOperation RequestScene(string name, int index)
		{
			if (name != null) index = scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0 || index >= scenes.Count)
			{
				Debug.LogError(name != null ? "Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded."
					: "Scene with build index: " + index + " couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			pendingScene = index;
			return pendingLoad = new AsyncOperation();
		}

		static void LoadNow()
		{
			int index = pendingScene;
			var load = pendingLoad;
			pendingScene = -1;
			pendingLoad = null;
			foreach (var g in objects.Where(g => g.transform.p is null && !g.keep).ToList()) Kill(g);
			active = new Scene { name = scenes[index].name, buildIndex = index };
			deferring++;
			try { scenes[index].build(); }
			catch (Exception e) { Report("scene " + scenes[index].name, "build", e); }
			finally { deferring--; }
			Flush();
			load.isDone = true;
		}

		// Lifecycle: Awake when first active in hierarchy, OnEnable/OnDisable as the script becomes live or not.
		internal static void Created(GameObject g)
		{
			objects.Add(g);
			if (deferring > 0) asleep.Add(g);
		}

		internal static void Flush()
		{
			var list = asleep.ToArray();
			asleep.Clear();
			foreach (var g in list) if (!g.destroyed) Refresh(g, false);
		}

		internal static void Refresh(GameObject g, bool subtree)
		{
			foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) Wake(b);
			if (subtree) foreach (var t in g.transform.children.ToArray()) Refresh(t.owner, true);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (b.destroyed) return;
			bool act = b.owner.activeInHierarchy;
			if (act && !b.awoken)
			{
				if (deferring > 0) { if (!asleep.Contains(b.owner)) asleep.Add(b.owner); return; }
				b.awoken = true;
				Send(b, "Awake");
				if (b.destroyed) return;
				act = b.owner.activeInHierarchy;
			}
			bool live = act && b.on && b.awoken;
			if (live != b.live) { b.live = live; Send(b, live ? "OnEnable" : "OnDisable"); }
			if (!act) foreach (var c in routines) if (c.owner == b) c.done = true;
		}

		internal static void Kill(Object o)
		{
			if (o is null || o.destroyed || o is Transform) return;
			var gos = o is GameObject g ? g.Tree().ToList() : new List<GameObject>();
			var comps = o is Component one ? new List<Component> { one } : gos.SelectMany(x => x.components).ToList();
			var scripts = comps.OfType<MonoBehaviour>().ToList();
			foreach (var b in scripts) if (b.live) { b.live = false; Send(b, "OnDisable"); }
			foreach (var b in scripts) if (b.awoken) Send(b, "OnDestroy");
			if (gos.Count > 0) gos[0].transform.p?.children.Remove(gos[0].transform);
			if (o is Component c) c.owner.components.Remove(c);
			comps.ForEach(x => x.destroyed = true);
			gos.ForEach(x => x.destroyed = true);
			o.destroyed = true;
			objects.RemoveAll(x => x.destroyed);
		}

		// Messages are found by name, private ones and those of base classes included; an exception is printed and the frame goes on.
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			var key = (b.GetType(), message, args.Length);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return;
			try { if (m.Invoke(b, args) is IEnumerator e) StartRoutine(b, e); }
			catch (TargetInvocationException e) { Report(b.GetType().Name, message, e.InnerException); }
		}

		static void Report(string who, string message, Exception e) =>
			Console.WriteLine("Exception in " + who + "." + message + ": " + e.GetType().Name + ": " + e.Message + Environment.NewLine + "  " + e.StackTrace?.Split('\n')[0].Trim());

		// Coroutines run to their first yield at once, then resume after Update once what they yielded is over.
		internal static Coroutine StartRoutine(MonoBehaviour b, IEnumerator body)
		{
			if (!b.owner.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = b, body = body };
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frame = Time.frameCount;
			c.ready = null;
			try { c.done = !c.body.MoveNext(); }
			catch (Exception e)
			{
				c.done = true;
				string n = c.body.GetType().Name;
				Report(c.owner.GetType().Name, n.StartsWith("<") ? n.Substring(1, n.IndexOf('>') - 1) : n, e);
			}
			if (c.done) return;
			switch (c.body.Current)
			{
				case WaitForSeconds w: double until = Time.now + w.seconds; c.ready = () => Time.now >= until - 1e-6; break;
				case IEnumerator e: var sub = StartRoutine(c.owner, e); c.ready = () => sub.done; break;
				case YieldInstruction y: c.ready = () => y.Done; break;
			}
		}

		internal static void Quit()
		{
			QuitRequested = true;
			foreach (var b in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray()) if (b.live) Send(b, "OnApplicationQuit");
		}

		public static void Trigger(GameObject a, GameObject b, bool exit)
		{
			string message = exit ? "OnTriggerExit" : "OnTriggerEnter";
			Collider ca = ColliderOf(a), cb = ColliderOf(b);
			Tell(a, message, cb);
			Tell(b, message, ca);
		}

		public static void Collide(GameObject a, GameObject b)
		{
			Tell(a, "OnCollisionEnter", new Collision(b));
			Tell(b, "OnCollisionEnter", new Collision(a));
		}

		static Collider ColliderOf(GameObject g) => g.GetComponent<Collider>() ?? g.AddComponent<BoxCollider>();
		// As in Unity, disabled scripts hear contacts too.
		static void Tell(GameObject g, string message, object arg)
		{
			foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) if (!b.destroyed) Send(b, message, arg);
		}
	}

	public static class Time
	{
		internal static double now, delta, fixedAcc;
		internal static int frameCount;
		internal static bool inFixed;
		/// <summary>
		/// In this stub the value is fixed at 0.02 and read-only, and Frame's fixed-step loop also
		/// uses 0.02 directly. In Unity, fixedDeltaTime can be set.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
		public static float deltaTime => inFixed ? fixedDeltaTime : (float)delta;
		public static float time => (float)now;
		public static float timeScale { get; set; } = 1;
	}

	public class YieldInstruction { internal virtual bool Done => true; }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal Func<bool> ready;   // null: the next frame
		internal int frame;          // the frame it last ran in: it runs at most once a frame
		internal bool done;
		internal override bool Done => done;
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress is only ever 0 or 1 here, because a scene load finishes in one step at the end
		/// of a frame. Unity reports intermediate progress while a scene loads.
		/// </summary>
		public float progress => isDone ? 1 : 0;
		internal override bool Done => isDone;
	}

	public static class Application
	{
		/// <summary>
		/// Both values are fixed in this stub. Unity reports the platform the player actually runs
		/// on and the version set in the player settings.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static string version => "1.0";
		/// <summary>
		/// This only prints the URL. Unity hands the URL to the system to open.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		/// <summary>
		/// The process keeps running after this call: it prints a line, sets
		/// EngineLoop.QuitRequested and sends OnApplicationQuit to live scripts. A Unity player
		/// shuts down instead.
		/// </summary>
		public static void Quit() { Console.WriteLine("Application.Quit"); EngineLoop.Quit(); }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message ?? "Null");
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		/// <summary>
		/// Nothing is drawn here, unlike Unity, which shows the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// In this stub these attributes discard their arguments. Unity's Header, Tooltip and Range
	/// attributes keep them in public fields.
	/// </summary>
	public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => EngineLoop.active;
		public static void LoadScene(string sceneName) => EngineLoop.RequestScene(sceneName, -1);
		public static void LoadScene(int sceneBuildIndex) => EngineLoop.RequestScene(null, sceneBuildIndex);
		public static AsyncOperation LoadSceneAsync(string sceneName) => EngineLoop.RequestScene(sceneName, -1);
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => EngineLoop.RequestScene(null, sceneBuildIndex);
	}
}
