// Plain stand-in for the Unity engine (not Unity's code): logging, saved settings, resources, input, time,
// screen and application, as the game's scripts call them. The host (Host.cs) feeds input and time.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Log lines go through Player.Print, so they land in Player.log as well as on the console. The
	/// input sets stay filled until the end of Player's frame, when ResetInputAxes clears them.
	/// </summary>
	public static class Debug
	{
		public static void Log (object message) { Player.Print(message + ""); }
		public static void LogError (object message) { Player.Print("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are held in memory only in this stub, unlike Unity, which saves PlayerPrefs to
		/// disk.
		/// </summary>
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static float GetFloat (string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static void DeleteAll () { values.Clear(); }
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			if (Player.prefabs.TryGetValue(path, out Object prefab)) return prefab;
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".xml");
			return File.Exists(file) ? new TextAsset { name = path, content = File.ReadAllText(file) } : null;
		}
	}

	public static class Input
	{
		internal static HashSet<string> keysHeld = new HashSet<string>();
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static bool mouseDown;
		internal static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKey (string name) { return keysHeld.Contains(name); }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains(key); }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static void ResetInputAxes () { mouseDown = false; keysHeld.Clear(); keysUp.Clear(); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Player.now; } }
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 800 in this stub, unlike Unity, which reports the actual screen size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) { Player.levelToLoad = index; }
		public static void Quit () { Player.quit = true; }
		public static void OpenURL (string url) { Player.Print("OpenURL " + url); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	// The game's level screen names this namespace; nothing of it is used.
	static class Placeholder { }
}
