// Stand-in for Unity's engine (UnityEngine): the application, screen, clock and saved preferences.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, Android = 11, LinuxPlayer = 13 }

	public static class Application {

		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		/// <summary>
		/// The build index of the loaded scene; -1 for a scene outside the build list.
		/// </summary>
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static int levelCount { get { return Engine.buildList.Count; } }

		/// <summary>
		/// Loads the scene at the end of this frame.
		/// </summary>
		public static void LoadLevel (int index) {
			if (index < 0 || index >= Engine.buildList.Count) Console.Error.WriteLine("Level " + index + " is not in the build list");
			else Engine.pendingLevel = index;
		}

		public static void OpenURL (string url) { Engine.events.Add("url " + url); }

		public static void Quit () {
			Engine.events.Add("quit");
			Engine.hasQuit = true;
		}
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 600;
	}

	/// <summary>
	/// Frames run at a fixed 1/50 s.
	/// </summary>
	public static class Time {
		internal static int frame;
		internal static int levelFrame;
		public static float time { get { return frame * deltaTime; } }
		public static float timeSinceLevelLoad { get { return (frame - levelFrame) * deltaTime; } }
		public static float deltaTime { get { return 0.02f; } }
	}

	/// <summary>
	/// Saved preferences, in the file that the host names, or in memory when it names none.
	/// </summary>
	public static class PlayerPrefs {

		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;

		/// <summary>
		/// Keeps the preferences in this file (tab-separated key, type and value a line), loading it if
		/// it is there; null keeps them in memory.
		/// </summary>
		public static void UseFile (string path) {
			file = path;
			prefs.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				string[] parts = line.Split('\t', 3);
				if (parts.Length < 3) continue;
				prefs[parts[0]] = parts[1] == "int" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
					: parts[1] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
			}
		}

		static void Save () {
			if (file == null) return;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		static void Set (string key, object value) {
			prefs[key] = value;
			Save();
		}

		public static int GetInt (string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat (string key) { return prefs.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static string GetString (string key) { return prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt (string key, int value) { Set(key, value); }
		public static void SetFloat (string key, float value) { Set(key, value); }
		public static void SetString (string key, string value) { Set(key, value); }
		public static bool HasKey (string key) { return prefs.ContainsKey(key); }

		public static void DeleteKey (string key) {
			prefs.Remove(key);
			Save();
		}

		public static void DeleteAll () {
			prefs.Clear();
			Save();
		}
	}
}
