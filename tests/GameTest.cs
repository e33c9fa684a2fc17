using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a clean engine, empty PlayerPrefs and the game's statics back at their
/// start values; the game's log is captured so a test can read what was asked (the ad stand-in
/// only logs). Scenes load as the host builds them.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Log = new StringWriter();
	static readonly Action<Scene, LoadSceneMode> build = (s, m) => Scenes.Build(s.name);

	protected GameTest() {
		Host.Reset();
		PlayerPrefs.DeleteAll();
		SplashScreenManager._b_commingFromSplash = Lazer._b_getThePlayer = UIController.IsCrouch = UIController.IsRunning = false;
		UIController._b_PlayerMotion = CFX_Demo_RotateCamera.rotating = true;
		LevelManager._i_EnimiesToKillThisLevel = LevelManager._i_noOfEnemiesKilled = 0;
		Console.SetOut(Log);
	}

	public void Dispose() {
		Console.SetOut(console);
		Host.Reset();
	}

	/// <summary>A new object holding the script, awake once its fields are set by the test.</summary>
	protected static T Make<T>(string name = null) where T : Component {
		GameObject go = new GameObject(name ?? typeof(T).Name);
		return go.AddComponent<T>();
	}

	/// <summary>Loads the scene as the host builds it: its objects are there, their Start not yet run.</summary>
	internal static void Open(string scene) {
		SceneManager.sceneLoaded -= build;
		SceneManager.sceneLoaded += build;
		SceneManager.LoadScene(scene);
		Host.Step();
	}

	/// <summary>Loads the scene and runs its Start; the scene's script of type T.</summary>
	protected static T Load<T>(string scene) where T : UnityEngine.Object {
		Open(scene);
		Host.Step();
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>level_N, past its objective panel unless asked.</summary>
	protected static UIController Level(int n, bool play = true) {
		UIController ui = Load<UIController>("level_" + n);
		if (play) ui.OpenGamePlay();
		return ui;
	}

	protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
	protected bool Logged(string s) { return Log.ToString().Contains(s); }
	protected static bool[] Unlocked(GameObject[] buttons) { return buttons.Select(b => b.GetComponent<Button>().interactable).ToArray(); }
	protected static bool[] FirstOf10(int n) { return Enumerable.Range(0, 10).Select(i => i < n).ToArray(); }
}
