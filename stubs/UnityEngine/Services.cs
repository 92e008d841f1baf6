// Stand-in for the Unity engine's services that the scripts call: time, input, screen, application,
// debug log and PlayerPrefs (kept in a file). There is no device: the host sets the input.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public enum KeyCode { Escape }

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	/// <summary>A fixed frame of 1/60 s; deltaTime and time are scaled by timeScale.</summary>
	public static class Time {
		static double adesso;
		public static float time => (float)adesso;
		public static float deltaTime => timeScale / 60f;
		public static float timeScale { get; set; } = 1;
		internal static void advance() => adesso += deltaTime;
	}

	public static class Screen {
		public const int width = 800, height = 480;
		public static int sleepTimeout { get; set; }
	}

	/// <summary>The host sets the mouse, the Escape key and the tilt for each frame.</summary>
	public static class Input {
		static bool premuto, giu, su, escape;
		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; set; }

		public static bool GetMouseButtonDown(int button) => giu;
		public static bool GetMouseButton(int button) => premuto;
		public static bool GetMouseButtonUp(int button) => su;
		public static bool GetKeyDown(KeyCode key) => escape;

		public static void press(float x, float y) {
			mousePosition = new Vector3(x, y, 0);
			giu = premuto = true;
		}
		public static void move(float x, float y) => mousePosition = new Vector3(x, y, 0);
		public static void release() {
			su = premuto;
			premuto = false;
		}
		public static void key_escape() => escape = true;
		internal static void end_frame() => giu = su = escape = false;
	}

	public static class Application {
		public static void LoadLevel(string name) => Engine.scene_to_load = name;
		public static void Quit() {
			Console.WriteLine("[application] quit");
			Engine.quit_requested = true;
		}
		public static void OpenURL(string url) => Console.WriteLine("[application] open " + url);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>Values live in memory until Save writes them to the file at path.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> valori;
		static string percorso = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "tunnel", "playerprefs.txt");

		/// <summary>Setting it reads the values anew from that file, as a restart does.</summary>
		public static string path {
			get => percorso;
			set {
				percorso = value;
				valori = null;
			}
		}

		static Dictionary<string, string> carica() {
			if (valori == null) {
				valori = new Dictionary<string, string>();
				if (File.Exists(percorso))
					foreach (string riga in File.ReadAllLines(percorso)) {
						int i = riga.IndexOf('=');
						if (i > 0) valori[riga.Substring(0, i)] = riga.Substring(i + 1);
					}
			}
			return valori;
		}

		public static string GetString(string key) => carica().TryGetValue(key, out string v) ? v : "";
		public static void SetString(string key, string value) => carica()[key] = value;
		public static void Save() {
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(percorso)));
			List<string> righe = new List<string>();
			foreach (KeyValuePair<string, string> kv in carica()) righe.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(percorso, righe);
		}
	}
}
