// Stands in for Unity's time, input, platform, saves, sound and Android bridge (the engine and the
// Android activity can't be had here). Input holds what the host sets.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, timeScale = 1;
		public static float time => (float)Host.clock;
		/// <summary>
		/// Fixed at 0.02 and read-only, while Unity lets this value be set.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
	}

	public enum TouchPhase { Began, Moved, Stationary }
	public enum KeyCode { Escape }
	public struct Touch { public TouchPhase phase; }

	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static TouchPhase? touch;
		public static KeyCode? keyUp;
		public static Vector3 acceleration;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static int touchCount => touch is null ? 0 : 1;
		/// <summary>
		/// The index is ignored and the one stored touch is given.
		/// </summary>
		public static Touch GetTouch(int index) => new Touch { phase = touch.Value };
		public static bool GetKeyUp(KeyCode key) => keyUp == key;
	}

	public enum RuntimePlatform { WindowsEditor, Android }
	public enum SystemLanguage { Chinese, English }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static SystemLanguage systemLanguage =>
			System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English;
		public static event System.Action quitting;
		public static void Quit() => quitting?.Invoke();
	}

	public static class Screen { public static int sleepTimeout; }
	public static class SleepTimeout { public const int NeverSleep = -1; }
	/// <summary>
	/// Does nothing, unlike Unity, which unloads assets that are no longer referenced.
	/// </summary>
	public static class Resources { public static void UnloadUnusedAssets() { } }

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
		/// <summary>
		/// Draws nothing, unlike Unity, which shows the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	// Kept in a file in the working folder, so saves outlast the program.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;
		internal static void Reload() => prefs = null;
		static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
		public static void DeleteAll() { Prefs.Clear(); File.Delete(file); }
	}

	public class AudioClip : Object { }
	public class Material : Object { }
	public class Camera : Behaviour { }

	// No sound is made: a source only knows whether it is playing.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class HideInInspectorAttribute : System.Attribute { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The Android activity can't run here: a call only writes its name to the log.
	public class AndroidJavaObject
	{
		readonly string path;
		public AndroidJavaObject(string path) { this.path = path; }
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject => (T)System.Activator.CreateInstance(typeof(T), path + "." + fieldName);
		public void Call(string methodName) => Debug.Log("android: " + path + "." + methodName);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
