using UnityEngine;

/// <summary>Builds the objects of each scene, as the scene files would hold them.</summary>
public static class Scenes {
	public static void Build(string scene) {
		if (scene == "Splash") {
			GameObject go = new GameObject("SplashScreenManager");
			go.SetActive(false);
			go.AddComponent<SplashScreenManager>()._f_splashScreenDelay = 3;
			go.SetActive(true);
		}
	}
}
