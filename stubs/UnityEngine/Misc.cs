// Stand-in for UnityEngine.dll (Unity can't be had here): time, input, logging, random numbers,
// PlayerPrefs in a plain file, Application, Resources and the small types the scripts name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum KeyCode { A, B, D, L, M, Z, Return, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.now; } }
	}

	public static class Input {
		public static bool GetKey(KeyCode key) { return Host.keys.Contains(key); }
		public static Vector3 acceleration { get { return Host.acceleration; } }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// Both members draw from NextDouble, which stays below 1, whereas Unity's value and float
		/// Range include both ends of their range.
		/// </summary>
		public static float value { get { return (float)random.NextDouble(); } }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	/// <summary>Kept in a plain file beside the program, so the values survive a restart.</summary>
	public static class PlayerPrefs {
		internal static string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath)) {
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return values;
			}
		}
		static void Set(string key, string value) {
			Values[key] = value;
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
		}
		static string Get(string key) { string v; return Values.TryGetValue(key, out v) ? v : null; }

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static int GetInt(string key) { int v; return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key) { float v; return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteAll() { values = new Dictionary<string, string>(); File.Delete(FilePath); }
	}

	public static class Application {
		/// <summary>No browser here: the address is logged.</summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		public static void Quit() { Debug.Log("Application.Quit"); Host.QuitRequested = true; }
	}

	public static class Cursor {
		public static bool visible = true;
	}

	/// <summary>Loads from the Resources folder shipped beside the game: a .controller file is an animator controller.</summary>
	public static class Resources {
		/// <summary>
		/// Only files directly in Resources are matched, by bare file name, so a path with a
		/// subfolder never loads, as it would in Unity.
		/// </summary>
		public static Object Load(string path) {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path) : null;
			if (file == null) return null;
			Object asset = Path.GetExtension(file) == ".controller" ? new RuntimeAnimatorController() : new Object();
			asset.name = path;
			return asset;
		}
	}

	public class Font : Object { }
	public class Sprite : Object { }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine {
		internal Coroutine() { }
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal long resumeFrame;
		internal double resumeTime;
		internal object waitFor;
	}

	public class AsyncOperation {
		internal AsyncOperation() { }
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public class HeaderAttribute : Attribute {
		public int order { get; set; }
		public HeaderAttribute(string header) { }
	}
	public class HideInInspectorAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponentAttribute : Attribute {
		/// <summary>
		/// The type is dropped, so adding a script here never adds its required component, as Unity
		/// does.
		/// </summary>
		public RequireComponentAttribute(Type requiredComponent) { }
	}
}
