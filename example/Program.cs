using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>The host: builds each scene the game loads and runs frames.</summary>
public static class Program {
	public static void Main(string[] args) {
		SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
		SceneManager.LoadScene("Splash");
		Host.Step();
		Host.Run(4);
		Debug.Log("scene: " + SceneManager.GetActiveScene().name);
	}
}
