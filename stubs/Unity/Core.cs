/*
 * Stand-in for Unity's services (not Unity itself): Debug, PlayerPrefs kept in a file, Resources
 * (text assets from the game's Resources folder, blank placeholders for art and sound), Time,
 * Application, Random, Input, the value types, and the render, audio and animation components.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Debug
	{
		public static event Action<string> Logged;
		static string last;
		static int repeats;
		// A line logged again straight after itself (an Update that logs every frame) is counted, not reprinted.
		static void Write(string s)
		{
			Logged?.Invoke(s);
			if (s == last) { repeats++; return; }
			if (repeats > 0) Console.WriteLine("  (repeated " + repeats + " more times)");
			last = s; repeats = 0;
			Console.WriteLine(s);
		}
		public static void Log(object message) => Write(message?.ToString() ?? "Null");
		public static void LogError(object message) => Write("Error: " + message);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string File => Path.Combine(StubFolder.Path, "PlayerPrefs.json");

		internal static void Reload() { values = null; }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (System.IO.File.Exists(File))
				{
					var raw = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File));
					foreach (var kv in raw)
					{
						var v = kv.Value;
						values[kv.Key] = v.GetProperty("t").GetString() switch
						{
							"i" => v.GetProperty("v").GetInt32(),
							"f" => (object)v.GetProperty("v").GetSingle(),
							_ => v.GetProperty("v").GetString()
						};
					}
				}
				return values;
			}
		}

		/// <summary>
		/// Every change is written to the file at once in this stub, while Unity keeps changes in
		/// memory until Save is called or the player quits.
		/// </summary>
		static void Put(string key, object v) { Values[key] = v; Save(); }
		static T Get<T>(string key, T dflt) => Values.TryGetValue(key, out var v) && v is T t ? t : dflt;

		public static void SetInt(string key, int value) => Put(key, value);
		public static void SetFloat(string key, float value) => Put(key, value);
		public static void SetString(string key, string value) => Put(key, value ?? "");
		public static int GetInt(string key) => Get(key, 0);
		public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
		public static float GetFloat(string key) => Get(key, 0f);
		public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
		public static string GetString(string key) => Get(key, "");
		public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		public static void Save()
		{
			var o = new Dictionary<string, object>();
			foreach (var kv in Values)
				o[kv.Key] = new Dictionary<string, object> { ["t"] = kv.Value is int ? "i" : kv.Value is float ? "f" : "s", ["v"] = kv.Value };
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(o));
		}
	}

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
		public override string ToString() => text;
	}
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Material : Object { public Texture mainTexture; }

	public static class Resources
	{
		/// <summary>The game's text assets from Resources/ beside the program; a blank placeholder for art and sound.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if ((systemTypeInstance == typeof(TextAsset) || systemTypeInstance == typeof(Object)) && System.IO.File.Exists(file))
				return new TextAsset(System.IO.File.ReadAllText(file).Replace("\r", "")) { name = path };
			if (systemTypeInstance == typeof(TextAsset)) return null;
			// Any type but TextAsset gets a new blank object whatever the path, where Unity
			// returns null when no asset is found at the path.
			var o = (Object)Activator.CreateInstance(systemTypeInstance == typeof(Object) ? typeof(Texture2D) : systemTypeInstance);
			o.name = path;
			return o;
		}
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
	}

	public static class Time
	{
		public static float time => Engine.time;
		/// <summary>
		/// A fixed 0.05 seconds for every frame in this stub, where Unity reports the real, varying
		/// duration of the last frame.
		/// </summary>
		public static float deltaTime => Engine.FrameTime;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>The stand-ins' network setting: reachable unless GAME_OFFLINE=1 or a test turns it off.</summary>
		public static bool stubReachable = Environment.GetEnvironmentVariable("GAME_OFFLINE") != "1";
		public static NetworkReachability internetReachability => stubReachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
		/// <summary>
		/// Only logged here; Unity opens the URL with the system's browser or handler.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
	}

	public static class Input
	{
		/// <summary>
		/// Always false in this stub, so a click is never seen; Unity returns true in the frame the
		/// button is pressed.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => false;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0);
		public static Color white => new Color(1, 1, 1);
		public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator !=(Color x, Color y) => !(x == y);
		public override bool Equals(object o) => o is Color c && c == this;
		public override int GetHashCode() => (r, g, b, a).GetHashCode();
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Only the clip's name is logged; nothing is played, unlike Unity.
		/// </summary>
		public void PlayOneShot(AudioClip c) { Debug.Log("Sound: " + c?.name); }
	}

	public struct AnimatorStateInfo { }

	/// <summary>Keeps the parameters the game sets; the animations themselves are engine assets.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized] public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
		public void SetInteger(string name, int value) => parameters[name] = value;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
		/// <summary>Loads at the end of the frame, as Unity does.</summary>
		public static void LoadScene(int sceneBuildIndex) { Engine.sceneToLoad = sceneBuildIndex; }
		internal static void RaiseLoaded(int index) => sceneLoaded?.Invoke(new Scene { buildIndex = index }, LoadSceneMode.Single);
		internal static void ClearHandlers() { sceneLoaded = null; }
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>Present so that `using UnityEngine.EventSystems` compiles; the game calls nothing of it.</summary>
	internal static class Marker { }
}
