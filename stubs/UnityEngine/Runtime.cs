// Stand-in for the Unity engine's runtime services: Time, WaitForSeconds, PlayerPrefs (in memory),
// Application (writes what it would open or do), Resources and SceneManagement.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	/// <summary>
	/// timeScale is static, so it stays across scene loads.
	/// </summary>
	public static class Time {
		public static float timeScale = 1f;
		internal static double now;
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// Counts scaled seconds.
	/// </summary>
	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			return prefs.GetValueOrDefault (key) is int value ? value : 0;
		}

		public static string GetString (string key) {
			return prefs.GetValueOrDefault (key) as string ?? "";
		}

		public static void SetInt (string key, int value) {
			prefs [key] = value;
		}

		public static void SetString (string key, string value) {
			prefs [key] = value;
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}
	}

	public static class Application {
		public static event Action quitting;

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit () {
			Console.WriteLine ("Quit");
			quitting?.Invoke ();
		}
	}

	/// <summary>
	/// Loads from the Resources folder beside the program: an asset exists when a file of that
	/// name does, and each path is loaded once and then shared, so callers copy it to change it.
	/// </summary>
	public static class Resources {
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		public static Object Load (string path, Type systemTypeInstance) {
			var folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			if (!loaded.ContainsKey (path) && Directory.Exists (folder) && Directory.GetFiles (folder, path + ".*").Length > 0) {
				loaded [path] = (Object) Activator.CreateInstance (systemTypeInstance);
				loaded [path].name = path;
			}
			return loaded.GetValueOrDefault (path);
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	/// <summary>
	/// A load happens at the end of the frame, through the player loop.
	/// </summary>
	public static class SceneManager {

		public static Scene GetActiveScene () {
			return PlayerLoop.ActiveScene;
		}

		public static void LoadScene (string sceneName) {
			LoadScene (PlayerLoop.Scenes.FindIndex (scene => scene.name == sceneName));
		}

		public static void LoadScene (int sceneBuildIndex) {
			PlayerLoop.Pending = sceneBuildIndex;
		}
	}
}
