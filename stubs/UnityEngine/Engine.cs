// Stand-in for Unity (UnityEngine), not Unity itself: screen, input, application, time, random,
// log and saved preferences, as the scripts call them; Host drives them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public enum ScreenOrientation { Unknown, Portrait }

	public static class Screen {
		public static int width { get; set; }	// the host's: Host.Reset makes it a 1080x1920 portrait phone
		public static int height { get; set; }
		public static ScreenOrientation orientation = ScreenOrientation.Unknown;
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
	}

	public static class Application {
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { Host.levelToLoad = name; }
		public static void Quit() {
			PlayerPrefs.write();
			Host.quit = true;
		}
		/// <summary>
		/// Prints the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Time {
		/// <summary>
		/// A fixed frame time from Host, where Unity gives the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return Host.frameTime; } }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Random {
		internal static System.Random generator = new System.Random(0);
		/// <summary>
		/// NextDouble never gives 1, while Unity's Random.value can return 1 as well as 0.
		/// </summary>
		public static float value { get { return (float)generator.NextDouble(); } }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Kept in a plain text file, one "key<TAB>value" a line: read at first use, written at Application.Quit.
	public static class PlayerPrefs {
		public static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> all() {
			if (values == null) {
				values = new Dictionary<string, string>();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				}
			}
			return values;
		}

		internal static void forget() { values = null; }

		internal static void write() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in all()) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(file, lines);
		}

		public static void SetInt(string key, int value) { all()[key] = value.ToString(); }
		public static void SetString(string key, string value) { all()[key] = value; }
		public static int GetInt(string key) {
			string s;
			int v;
			return all().TryGetValue(key, out s) && int.TryParse(s, out v) ? v : 0;
		}
		public static string GetString(string key) {
			string s;
			return all().TryGetValue(key, out s) ? s : "";
		}
	}
}
