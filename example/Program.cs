using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host: builds each scene the game loads, starts at the splash and reads commands from
/// standard input (wait SECONDS, press METHOD, key KEY SECONDS, quit). After each command, and
/// when it changes during a wait, it prints the scene, the panels showing and the texts on them.
/// </summary>
public static class Program {
	static string shown;
	static int quiet;
	static bool printed;

	public static void Main() {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Command(line)) { }
	}

	/// <summary>Builds each scene as it loads, and loads the splash.</summary>
	public static void Start() {
		SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
		SceneManager.LoadScene("Splash");
		Host.Step();
		Show();
	}

	/// <summary>Runs one command line; false once the game has quit or on `quit`.</summary>
	public static bool Command(string line) {
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		Console.WriteLine("> " + string.Join(" ", w));
		printed = false;
		try {
			if (w[0] == "quit") return false;
			else if (w[0] == "wait") Wait(float.Parse(w[1], CultureInfo.InvariantCulture));
			else if (w[0] == "press") Press(w[1]);
			else if (w[0] == "key") {
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
				Host.SetKey(key, true);
				Wait(float.Parse(w[2], CultureInfo.InvariantCulture));
				Host.SetKey(key, false);
			} else throw new FormatException();
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			Console.WriteLine("commands: wait SECONDS | press METHOD | key KEY SECONDS | quit");
		}
		if (!printed || Status() != shown) Show();
		return !Host.QuitRequested;
	}

	/// <summary>Runs frames; a change of what is showing is printed (not in the frame a scene loads,
	/// before its Start), at most every fifth of a second.</summary>
	static void Wait(float seconds) {
		int frames = (int)Math.Round(seconds / Host.FrameTime);
		for (int i = 1; i <= frames && !Host.QuitRequested; i++) {
			string scene = SceneManager.GetActiveScene().name;
			Host.Step();
			if (--quiet <= 0 && scene == SceneManager.GetActiveScene().name && Status() != shown) Show();
		}
	}

	/// <summary>A button press: the public method of that name on the first live script of the scene
	/// that has it, as a button calls its one target.</summary>
	static void Press(string method) {
		foreach (GameObject root in Scenes.Roots.ToList())
			if (root != null && root.activeInHierarchy)
				foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>()) {
					MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
					if (b == null || m == null || m.DeclaringType.Assembly == typeof(MonoBehaviour).Assembly) continue;
					try { m.Invoke(b, null); }
					catch (TargetInvocationException e) {
						string error = e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + method + ")";
						Host.Errors.Add(error);
						Console.Error.WriteLine(error);
					}
					return;
				}
		Console.WriteLine("nothing in " + SceneManager.GetActiveScene().name + " has " + method + "()");
	}

	static void Show() {
		shown = Status();
		quiet = 6;
		printed = true;
		Console.WriteLine(shown);
	}

	/// <summary>
	/// The scene, its showing panels and hint bars (the HUD hides a panel by moving it 2000 up), and
	/// the texts on active objects.
	/// </summary>
	public static string Status() {
		List<string> panels = new List<string>(), texts = new List<string>();
		foreach (GameObject root in Scenes.Roots)
			if (root != null && root.activeInHierarchy) {
				foreach (Transform t in root.GetComponentsInChildren<Transform>()) {
					string n = t.name.ToLowerInvariant();
					if ((n.Contains("panel") || n.Contains("hintbar")) && t.position.y < 1000) panels.Add(t.name);
				}
				foreach (Text t in root.GetComponentsInChildren<Text>())
					if (t.gameObject.activeInHierarchy && t.text != "") texts.Add("\"" + t.text.Replace("\n", " ") + "\"");
			}
		return "[" + SceneManager.GetActiveScene().name + "] showing: " + (panels.Count > 0 ? string.Join(", ", panels) : "-") + (texts.Count > 0 ? " | " + string.Join(" ", texts) : "");
	}
}
