// Stand-in for Edy's Vehicle Physics (not available here): only the members the game's scripts call.
using UnityEngine;

namespace EVP {

	public class VehicleStandardInput : MonoBehaviour { }

	public class VehicleAudio : MonoBehaviour {
		public class Engine { public float idleRpm = 0.4f; }
		public Engine engine = new Engine();
		/// <summary>Pauses the vehicle's sounds.</summary>
		public void AudioOnPause() { foreach (AudioSource s in GetComponentsInChildren<AudioSource>()) s.Pause(); }
		public void AudioOnResume() { foreach (AudioSource s in GetComponentsInChildren<AudioSource>()) s.UnPause(); }
	}

	public class VehicleCameraController : MonoBehaviour {
		public Transform target;
		public Transform targetFixedPosition;
	}
}
