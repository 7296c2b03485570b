// Stand-in for the Unity engine (UnityEngine): time, input, saved settings, the application and the
// screen, as plain values that the host sets and reads. Not the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static readonly HashSet<string> buttonsDown = new HashSet<string>();
		internal static readonly HashSet<int> mouseDown = new HashSet<int>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static int touches;
		internal static Vector3 accel;
		internal static string[] joysticks = new string[0];

		internal static void Clear(bool all)
		{
			keysDown.Clear(); keysUp.Clear(); buttonsDown.Clear(); mouseDown.Clear(); touches = 0;
			if (!all) return;
			axes.Clear(); accel = Vector3.zero; joysticks = new string[0];
		}

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		/// <summary>
		/// An unknown button or axis name gives false or 0 here; Unity throws an ArgumentException
		/// for a name its input settings do not define.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		public static bool GetMouseButtonDown(int button) { return mouseDown.Contains(button); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
		public static int touchCount { get { return touches; } }
		public static Vector3 acceleration { get { return accel; } }
		public static string[] GetJoystickNames() { return joysticks; }
	}

	/// <summary>Saved settings, in memory and typed: a key read as another type than it was stored as gives the default.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Writes nothing; Unity's Save writes the preferences to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>True once the game asked to quit.</summary>
		public static bool quitRequested { get; private set; }
		/// <summary>The URLs the game opened, in order.</summary>
		public static readonly List<string> openedURLs = new List<string>();

		internal static void Clear() { loadedLevelName = ""; quitRequested = false; openedURLs.Clear(); }
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { openedURLs.Add(url); }
	}

	public class AsyncOperation { }

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class AudioListener { public static float volume = 1; }
}
