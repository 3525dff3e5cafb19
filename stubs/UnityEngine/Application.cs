// Stand-in for the Unity engine: Application, Time, Debug, PlayerPrefs, Screen, SystemInfo, Input and device enums.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum SystemLanguage { Chinese, English, French, German, Spanish, ChineseSimplified, ChineseTraditional }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;
		// Raised on the thread that runs the frame loop only, as the engine does; logs from other threads are just printed.
		internal static int mainThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			if (System.Threading.Thread.CurrentThread.ManagedThreadId == mainThread) logMessageReceived?.Invoke(condition, stackTrace, type);
		}

		static string data, streaming, persistent;
		public static string dataPath { get => data ?? Path.Combine(Directory.GetCurrentDirectory(), "Assets"); set => data = value; }
		public static string streamingAssetsPath { get => streaming ?? Path.Combine(dataPath, "StreamingAssets"); set => streaming = value; }
		public static string persistentDataPath
		{
			get { string p = persistent ?? Path.Combine(Directory.GetCurrentDirectory(), "Run", "persistent"); Directory.CreateDirectory(p); return p; }
			set => persistent = value;
		}
		public static bool isPlaying { get; internal set; }
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>
		/// OpenURL only writes the address to the log, and CaptureScreenshot writes no file, where
		/// Unity opens the address and saves an image.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
		public static void CaptureScreenshot(string filename) { }
		/// <summary>
		/// Quit only raises the flag the host's frame loop checks before each frame, so the current
		/// frame still runs to its end; a Unity player closes instead.
		/// </summary>
		public static void Quit() => PlayerLoop.Quit = true;
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		/// <summary>
		/// Unlike Unity, deltaTime is not capped by a maximum step, and realtimeSinceStartup is the
		/// sum of the steps given, not wall-clock time: with dt 1/30 and timeScale 0.5, time and
		/// deltaTime grow by 1/60, while realtimeSinceStartup and unscaledDeltaTime take 1/30.
		/// </summary>
		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			realtimeSinceStartup += dt;
		}
		internal static void Reset() { deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = timeSinceLevelLoad = 0; frameCount = 0; timeScale = 1; }
	}

	public static class Debug
	{
		static void Write(object message, LogType type)
		{
			string text = message?.ToString() ?? "Null";
			(type == LogType.Log ? Console.Out : Console.Error).WriteLine((type == LogType.Log ? "" : type + ": ") + text);
			Application.RaiseLog(text, type == LogType.Log ? "" : Environment.StackTrace, type);
		}
		public static void Log(object message) => Write(message, LogType.Log);
		public static void LogWarning(object message) => Write(message, LogType.Warning);
		public static void LogError(object message) => Write(message, LogType.Error);
		public static void LogException(Exception e)
		{
			Console.Error.WriteLine("Exception: " + e);
			Application.RaiseLog(e.GetType().Name + ": " + e.Message, e.StackTrace ?? "", LogType.Exception);
		}
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	// Kept as "key<TAB>value" lines in PlayerPrefs.txt under persistentDataPath.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) prefs[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
					}
				return prefs;
			}
		}
		static void Set(string key, string value)
		{
			Prefs[key] = value;
			// Each Set rewrites the whole file at once, whereas Unity writes its prefs to disk on
			// Save or on quitting.
			Write();
		}
		static void Write()
		{
			var lines = new List<string>();
			foreach (var p in prefs) lines.Add(p.Key + "\t" + p.Value.Replace("\n", "\\n"));
			File.WriteAllLines(FilePath, lines);
		}
		// Forget the cached values (the host may point persistentDataPath elsewhere).
		public static void Reload() { prefs = null; }
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Write(); }
		public static int GetInt(string key) => GetInt(key, 0);
		/// <summary>
		/// Every value is stored as text, so a key set with SetString("5") reads back through
		/// GetInt as 5; Unity keeps ints and strings apart and gives the default instead.
		/// </summary>
		public static int GetInt(string key, int defaultValue) => Prefs.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Prefs.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value.ToString());
		public static void SetString(string key, string value) => Set(key, value ?? "");
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public static class SystemInfo
	{
		public static string deviceModel => "PC";
		public static string deviceUniqueIdentifier => Environment.MachineName;
		public static int systemMemorySize => 4096;
	}

	public struct NetworkPlayer { public string ipAddress => "127.0.0.1"; }
	public static class Network { public static NetworkPlayer player => new NetworkPlayer(); }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	// No device: no touches. The host sets mousePosition and presses or releases buttons with SetMouseButton;
	// a press or release shows as ...Down / ...Up during the next frame.
	public static class Input
	{
		static readonly bool[] held = new bool[3];
		static readonly int[] downFrame = new int[3], upFrame = new int[3];
		public static Vector3 mousePosition { get; set; }
		public static int touchCount => 0;
		public static Touch GetTouch(int index) => new Touch();
		public static float GetAxis(string axisName) => 0;
		public static bool GetMouseButton(int button) => held[button];
		public static bool GetMouseButtonDown(int button) => downFrame[button] == Time.frameCount && downFrame[button] > 0;
		public static bool GetMouseButtonUp(int button) => upFrame[button] == Time.frameCount && upFrame[button] > 0;
		public static void SetMouseButton(int button, bool pressed)
		{
			if (held[button] == pressed) return;
			held[button] = pressed;
			if (pressed) downFrame[button] = Time.frameCount + 1; else upFrame[button] = Time.frameCount + 1;
		}
	}

	public static class TouchScreenKeyboard
	{
		public static bool visible => false;
		public static Rect area => new Rect(0, 0, 0, 0);
	}

	public class TextEditor
	{
		public string text = "";
		public void SelectAll() { }
		public void Copy() { }
	}
}
