// Stand-in for the engine's player services: Time, Application (levels, platform), Screen, Input,
// PlayerPrefs (kept in a file), Resources (files under Resources/, else blank placeholders), Debug
// (standard output) and WWW (HTTP, with host names mapped to this machine by the host).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		static float frameDelta;
		internal static bool inFixed;
		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta * timeScale; } }
		/// <summary>
		/// smoothDeltaTime is not smoothed in this stub; it equals deltaTime, unlike Unity, which
		/// averages over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float unscaledDeltaTime { get { return frameDelta; } }
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; private set; }
		static float levelStart;

		internal static void BeginFrame(float dt)
		{
			frameDelta = dt;
			time += dt * timeScale;
			unscaledTime += dt;
			frameCount++;
		}
		internal static void LevelLoaded() { levelStart = time; }
		internal static void Reset() { time = 0; unscaledTime = 0; frameCount = 0; timeScale = 1f; levelStart = 0; frameDelta = 0; }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum SystemLanguage { English = 10, Spanish = 34 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		static readonly List<string> levels = new List<string> { "" };
		/// <summary>
		/// The platform defaults to Android here, unlike Unity, which reports the platform actually
		/// running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate { get; set; }
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");
		public static string loadedLevelName { get; private set; } = "";
		public static int loadedLevel { get; private set; }
		public static bool isQuitting { get; private set; }
		/// <summary>The URLs the game opened, in order.</summary>
		public static readonly List<string> openedUrls = new List<string>();

		/// <summary>The level loads at the end of the frame, as in the engine.</summary>
		public static void LoadLevel(string name) { EngineLoop.RequestLevel(name, false); }
		/// <summary>
		/// Indices follow the order in which levels were loaded here, with an empty name at 0, not
		/// Unity's build settings list.
		/// </summary>
		public static void LoadLevel(int index) { LoadLevel(levels[index]); }
		public static void LoadLevelAdditive(string name) { EngineLoop.RequestLevel(name, true); }
		public static void LoadLevelAdditive(int index) { LoadLevelAdditive(levels[index]); }
		internal static void SetLoaded(string name, bool additive)
		{
			if (!levels.Contains(name)) levels.Add(name);
			if (additive) return;
			loadedLevelName = name;
			loadedLevel = levels.IndexOf(name);
		}
		internal static void ResetLevels() { levels.Clear(); levels.Add(""); loadedLevelName = ""; loadedLevel = 0; isQuitting = false; openedUrls.Clear(); }
		/// <summary>
		/// The URL is recorded and logged instead of being opened as in Unity.
		/// </summary>
		public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("OpenURL " + url); }
		public static void Quit()
		{
			if (isQuitting) return;
			isQuitting = true;
			Debug.Log("Application.Quit");
			// Quit does not end the program here; it marks quitting and sends OnApplicationQuit to
			// scripts, and any later call is ignored.
			EngineLoop.Notify("OnApplicationQuit", null);
		}
	}

	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static int sleepTimeout { get; set; }
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
		public static void SetResolution(int w, int h, bool fullscreen, int refreshRate) { SetResolution(w, h, fullscreen); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pendingDown = new HashSet<KeyCode>(), pendingUp = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static bool multiTouchEnabled { get; set; }
		public static DeviceOrientation deviceOrientation = DeviceOrientation.LandscapeLeft;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int i) { return touches[i]; }

		/// <summary>The host presses or lets go of a key (mouse buttons are Mouse0..Mouse2); seen from the next frame.</summary>
		public static void Press(KeyCode key) { pendingDown.Add(key); }
		public static void Release(KeyCode key) { pendingUp.Add(key); }
		internal static void BeginFrame()
		{
			foreach (KeyCode k in pendingDown) if (held.Add(k)) down.Add(k);
			foreach (KeyCode k in pendingUp) if (held.Remove(k)) up.Add(k);
			pendingDown.Clear(); pendingUp.Clear();
		}
		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); pendingDown.Clear(); pendingUp.Clear(); axes.Clear(); touches = new Touch[0]; mousePosition = Vector3.zero; }

		public static bool GetKey(KeyCode k) { return held.Contains(k) || Touch0(k) && touches[0].phase < TouchPhase.Ended; }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k) || Touch0(k) && touches[0].phase == TouchPhase.Began; }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k) || Touch0(k) && touches[0].phase >= TouchPhase.Ended; }
		/// <summary>The first touch also works the left mouse button, as the engine simulates the mouse with touches by default.</summary>
		static bool Touch0(KeyCode k) { return k == KeyCode.Mouse0 && touches.Length > 0; }
		public static bool GetMouseButton(int b) { return GetKey(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonUp(int b) { return GetKeyUp(KeyCode.Mouse0 + b); }
		/// <summary>
		/// Axis values are never filled in this stub, so every axis reads 0, unlike Unity, which
		/// reports input.
		/// </summary>
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
	}

	public enum KeyCode
	{
		None = 0, Tab = 9, Escape = 27, Space = 32, Comma = 44, Period = 46,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Q = 113, W = 119, KeypadPlus = 270, UpArrow = 273, Menu = 319, Mouse0 = 323, Mouse1, Mouse2
	}

	public static class PlayerPrefs
	{
		// One table per kind, as the engine keeps them: GetInt on a float key gives the default.
		sealed class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static Store store;
		static string loadedFrom;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }
		static Store Values
		{
			get
			{
				if (store == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
				}
				return store;
			}
		}
		static void Remove(string key) { Values.ints.Remove(key); Values.floats.Remove(key); Values.strings.Remove(key); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
		}
		/// <summary>Every saved key with its value, for the host's prefs command.</summary>
		public static IEnumerable<KeyValuePair<string, string>> All()
		{
			return Values.ints.Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString()))
				.Concat(Values.floats.Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString("0.0###", System.Globalization.CultureInfo.InvariantCulture))))
				.Concat(Values.strings.Select(p => new KeyValuePair<string, string>(p.Key, "\"" + p.Value + "\"")))
				.OrderBy(p => p.Key, StringComparer.Ordinal);
		}
		/// <summary>Forgets what was read so that the file is read again.</summary>
		public static void Reload() { store = null; }

		/// <summary>
		/// Each setter writes the file at once, unlike Unity, which writes on Save or on quitting.
		/// </summary>
		public static void SetInt(string key, int v) { Remove(key); Values.ints[key] = v; Save(); }
		public static void SetFloat(string key, float v) { Remove(key); Values.floats[key] = v; Save(); }
		/// <summary>
		/// A null string is stored as empty here.
		/// </summary>
		public static void SetString(string key, string v) { Remove(key); Values.strings[key] = v ?? ""; Save(); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { return Values.ints.TryGetValue(key, out int v) ? v : def; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float def) { return Values.floats.TryGetValue(key, out float v) ? v : def; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { return Values.strings.TryGetValue(key, out string v) ? v : def; }
		public static bool HasKey(string key) { return Values.ints.ContainsKey(key) || Values.floats.ContainsKey(key) || Values.strings.ContainsKey(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
		public byte[] bytes { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>The folder whose files Resources.Load finds; the host sets it.</summary>
		public static string root = "Resources";

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir)
				? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault()
				: null;
			if (file != null && (type == typeof(Object) || type == typeof(TextAsset)))
			{
				byte[] data = File.ReadAllBytes(file);
				return new TextAsset { name = Path.GetFileName(path), text = System.Text.Encoding.UTF8.GetString(data), bytes = data };
			}
			// No art here: a blank placeholder of the asked type, named after the path, unless the host
			// built the prefab at that path under an inactive root object named "Resources".
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				Transform prefab = EngineLoop.SceneObjects().FirstOrDefault(g => g.name == "Resources" && g.transform.parent == null)?.transform.Find(path);
				return prefab != null ? prefab.gameObject : new GameObject(Path.GetFileName(path), true);
			}
			var placeholder = (Object)Activator.CreateInstance(type, true);
			placeholder.name = Path.GetFileName(path);
			return placeholder;
		}
	}

	public class WWW : IDisposable
	{
		/// <summary>Host names the host points at an address of this machine (HOST -> ADDR:PORT).</summary>
		public static readonly Dictionary<string, string> hostMap = new Dictionary<string, string>();
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string url { get; private set; }
		public string text { get; private set; }
		public byte[] bytes { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }

		/// <summary>The request completes before the constructor returns, so a frame sees it done.</summary>
		public WWW(string url)
		{
			this.url = url;
			try
			{
				var uri = new UriBuilder(url);
				if (hostMap.TryGetValue(uri.Host, out string to))
				{
					string[] parts = to.Split(':');
					uri.Host = parts[0];
					if (parts.Length > 1) uri.Port = int.Parse(parts[1]);
				}
				HttpResponseMessage response = client.GetAsync(uri.Uri).GetAwaiter().GetResult();
				bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				text = System.Text.Encoding.UTF8.GetString(bytes);
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.InnerException?.Message ?? e.Message;
				text = "";
				bytes = new byte[0];
			}
			isDone = true;
		}
		public void Dispose() { }
	}
}
