using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a clean engine, empty PlayerPrefs and the game's statics back at their
/// start values; the game's log is captured so a test can read what was asked (the ad stand-in
/// only logs).
/// </summary>
public abstract class GameTest : IDisposable {
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Log = new StringWriter();

	protected GameTest() {
		Host.Reset();
		PlayerPrefs.DeleteAll();
		SplashScreenManager._b_commingFromSplash = false;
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
}
