/*
 * Stand-in for the Unity engine's player loop (not Unity itself): the scene tree, the life cycle of
 * components (Awake/OnEnable/Start/Update/OnDisable/OnDestroy), the frame clock that drives Time,
 * Invoke and posted answers, Destroy at the end of the frame, and scene loading. The host and the
 * tests drive it with Boot, Frame, RunFor and Reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The folder where every stand-in keeps its files (PlayerPrefs, the cloud store).</summary>
	public static class StubFolder
	{
		static string path;
		public static string Path
		{
			get
			{
				if (path == null)
				{
					path = Environment.GetEnvironmentVariable("GAME_STUB_DIR");
					if (string.IsNullOrEmpty(path)) path = System.IO.Path.Combine(Environment.CurrentDirectory, "stubdata");
				}
				System.IO.Directory.CreateDirectory(path);
				return path;
			}
			set { path = value; PlayerPrefs.Reload(); }
		}
	}

	public static class Engine
	{
		public const float FrameTime = 0.05f;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static readonly List<Object> toDestroy = new List<Object>();
		static List<Action> posted = new List<Action>();
		static readonly List<Timer> timers = new List<Timer>();
		internal static int sceneToLoad = -1;
		internal static int activeScene = -1;
		internal static float time;
		public static bool QuitRequested { get; internal set; }

		class Timer { public MonoBehaviour target; public string method; public float due; }

		/// <summary>Runs the RuntimeInitializeOnLoadMethod hooks, then loads scene 0, as the player does.</summary>
		public static void Boot()
		{
			var hooks = new List<MethodInfo>();
			try { Assembly.Load("Game"); } catch (Exception) { }
			string me = typeof(Engine).Assembly.GetName().Name;
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(n => n.Name == me)))
			{
				Type[] types;
				try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				foreach (var t in types)
					foreach (var m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null) hooks.Add(m);
			}
			foreach (var m in hooks) Guard(() => m.Invoke(null, null));
			LoadNow(0);
			Frame();
		}

		/// <summary>Forgets every object, timer and handler, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (var go in roots.ToList()) go.Vanish();
			roots.Clear(); toStart.Clear(); toDestroy.Clear(); posted.Clear(); timers.Clear();
			UnityEngine.SceneManagement.SceneManager.ClearHandlers();
			sceneToLoad = -1; activeScene = -1; time = 0; QuitRequested = false;
			PlayerPrefs.Reload();
		}

		public static void Post(Action a) { posted.Add(a); }

		/// <summary>For the host and tests, standing in for the graphs' references: an object of that name, inactive ones too.</summary>
		public static GameObject FindAny(string name) =>
			roots.ToList().Where(r => r.name != "prefabs").SelectMany(r => r.Tree()).FirstOrDefault(g => g.name == name);

		public static void RunFor(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		public static void Frame()
		{
			time += FrameTime;
			var now = posted; posted = new List<Action>();
			foreach (var a in now) Guard(a);
			RunStarts();
			foreach (var mb in AllBehaviours().ToList())
				if (mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
			foreach (var t in timers.Where(t => t.due <= time + 1e-4f).OrderBy(t => t.due).ToList())
			{
				timers.Remove(t);
				if (t.target != null) Call(t.target, t.method);
			}
			EndOfFrame();
		}

		static void RunStarts()
		{
			while (true)
			{
				var ready = toStart.Where(mb => mb.isActiveAndEnabled).ToList();
				if (ready.Count == 0) return;
				foreach (var mb in ready)
				{
					toStart.Remove(mb);
					if (mb.started || (object)mb.gameObject == null || mb.destroyed) continue;
					mb.started = true;
					Call(mb, "Start");
				}
			}
		}

		static void EndOfFrame()
		{
			while (toDestroy.Count > 0)
			{
				var list = toDestroy.ToList(); toDestroy.Clear();
				foreach (var o in list) DestroyNow(o);
			}
			if (sceneToLoad >= 0) { int s = sceneToLoad; sceneToLoad = -1; LoadNow(s); }
		}

		internal static void LoadNow(int index)
		{
			foreach (var go in roots.ToList())
				if (!go.dontDestroy) DestroyNow(go);
			activeScene = index;
			UnityEngine.SceneManagement.SceneManager.RaiseLoaded(index);
			RunStarts();
		}

		internal static IEnumerable<MonoBehaviour> AllBehaviours()
		{
			foreach (var r in roots.ToList())
				foreach (var go in r.Tree())
					foreach (var c in go.components.ToList())
						if (c is MonoBehaviour mb) yield return mb;
		}

		internal static void QueueStart(MonoBehaviour mb) { if (!mb.started && !toStart.Contains(mb)) toStart.Add(mb); }
		internal static void QueueDestroy(Object o) { if (!toDestroy.Contains(o)) toDestroy.Add(o); }

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject go)
			{
				go.transform.SetParent(null);
				roots.Remove(go);
				foreach (var g in go.Tree().ToList())
				{
					foreach (var c in g.components.ToList()) RemoveComponent(c, g.activeInHierarchy);
					g.destroyed = true;
				}
			}
			else if (o is Component c) { RemoveComponent(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
		}

		static void RemoveComponent(Component c, bool active)
		{
			if (c is MonoBehaviour mb)
			{
				if (active && mb.enabled) Call(mb, "OnDisable");
				if (mb.awoken) Call(mb, "OnDestroy");
				timers.RemoveAll(t => t.target == mb);
				toStart.Remove(mb);
			}
			c.destroyed = true;
		}

		internal static void AddTimer(MonoBehaviour mb, string method, float delay)
		{
			timers.Add(new Timer { target = mb, method = method, due = time + Math.Max(delay, 0) });
		}

		/// <summary>Calls a method by name, private ones too, logging what it throws as Unity does.</summary>
		internal static bool Call(object target, string method, object arg = null, bool withArg = false)
		{
			var m = FindMethod(target.GetType(), method, withArg ? arg : null, withArg);
			if (m == null) return false;
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { withArg ? arg : DefaultOf(ps[0].ParameterType) };
			Guard(() => m.Invoke(target, args));
			return true;
		}

		internal static MethodInfo FindMethod(Type t, string name, object arg, bool withArg)
		{
			const BindingFlags F = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (var ty = t; ty != null; ty = ty.BaseType)
			{
				var ms = ty.GetMethods(F | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
				var best = ms.FirstOrDefault(m => m.GetParameters().Length == 1 && withArg && (arg == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)))
					?? ms.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0))
					?? ms.FirstOrDefault();
				if (best != null) return best;
			}
			return null;
		}

		static object DefaultOf(Type t) => t.IsValueType ? Activator.CreateInstance(t) : null;

		public static void Guard(Action a)
		{
			try { a(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Debug.LogError(e.ToString());
			}
		}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class RuntimeInitializeOnLoadMethodAttribute : Attribute
	{
		public RuntimeInitializeOnLoadMethodAttribute() { }
		/// <summary>
		/// The load type is ignored: Boot runs every hook before scene 0 loads, whereas Unity runs
		/// hooks marked AfterSceneLoad, the default, after the first scene has loaded.
		/// </summary>
		public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { }
	}

	public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }
}
