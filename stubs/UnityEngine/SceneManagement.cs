// Stand-in for UnityEngine.SceneManagement (Unity can't be had here): no scene files exist, so a load
// destroys what is not kept and raises sceneLoaded for the host to build the scene's objects.
using System;

namespace UnityEngine.SceneManagement {

	public enum LoadSceneMode { Single }

	public struct Scene {
		public string name { get; internal set; }
	}

	public static class SceneManager {
		static string active = "";
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return new Scene { name = active }; }
		/// <summary>Carried out at the end of the frame.</summary>
		public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
		/// <summary>The progress rises over a few frames, then the scene switches.</summary>
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) {
			AsyncOperation op = new AsyncOperation { scene = sceneName };
			Host.loads.Add(op);
			return op;
		}

		internal static void Loaded(string sceneName) {
			active = sceneName;
			if (sceneLoaded != null) sceneLoaded(GetActiveScene(), LoadSceneMode.Single);
		}
		internal static void Reset() { active = ""; sceneLoaded = null; }
	}
}
