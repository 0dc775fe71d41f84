// Stand-in for Unity's UnityEngine, not Unity: Time, Input (set by the host), Screen, Application,
// Debug, Resources (files under the program's Resources folder and prefabs the host registers) and
// SceneManager (scenes the host registers).
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		internal static float time;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		private static bool _down, _up;

		public static Vector3 mousePosition;
		/// <summary>
		/// Always empty, so no touch ever arrives, unlike on a Unity touch device.
		/// </summary>
		public static Touch[] touches { get { return new Touch[0]; } }

		public static bool GetMouseButtonDown(int button) { return button == 0 && _down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && _up; }

		/// <summary>The host presses or releases the mouse button for the next frame.</summary>
		public static void press(Vector3 position) { mousePosition = position; _down = true; }
		public static void release(Vector3 position) { mousePosition = position; _up = true; }

		internal static void endFrame() { _down = _up = false; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes, unlike Unity, which reports the current screen or window size.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public enum SystemLanguage { English = 10, Russian = 30, Unknown = 42 }

	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, LinuxPlayer = 13 }

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>Where the host shows a link that the game opens.</summary>
		public static Action<string> urlOpened = url => Console.WriteLine("open url: " + url);

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				return lang == "ru" ? SystemLanguage.Russian : lang == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
			}
		}

		public static void OpenURL(string url) { urlOpened(url); }
	}

	public static class Debug
	{
		/// <summary>
		/// Discards the message, and print ends here too. Unity writes it to the console and log.
		/// </summary>
		public static void Log(object message) { }
		public static void LogException(Exception exception) { Engine.exceptionHandler(exception); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		private static string folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(GameObject))
				return Engine.prefabs.TryGetValue(path, out GameObject prefab) ? (T) (Object) prefab : null;
			string name = Path.GetFileName(path);
			if (typeof(T) == typeof(TextAsset))
			{
				string file = new[] { ".xml", ".txt" }.Select(ext => Path.Combine(folder, path + ext)).FirstOrDefault(File.Exists);
				return file == null ? null : (T) (Object) new TextAsset { name = name, text = File.ReadAllText(file) };
			}
			// Any other type gets a new blank instance whether or not a file exists. Unity returns
			// null for a missing asset.
			T asset = (T) Activator.CreateInstance(typeof(T), true);
			asset.name = name;
			return asset;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Path.Combine(folder, path);
			if (!Directory.Exists(dir)) return new T[0];
			return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(f =>
			{
				T asset = (T) Activator.CreateInstance(typeof(T), true);
				asset.name = Path.GetFileNameWithoutExtension(f);
				return asset;
			}).ToArray();
		}

		public static void UnloadAsset(Object asset) { }
		public static void UnloadUnusedAssets() { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>At the end of the frame the scene's objects are replaced by those of scene index.</summary>
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.requestScene(sceneBuildIndex); }
	}
}
