// Stand-in for the lock-pick toolkit (not available here): Activate opens the puzzle view.
using UnityEngine;

namespace LHToolkit {
	public class LHContainer : MonoBehaviour {
		public GameObject puzzle;
		public void Activate() { if (puzzle != null) puzzle.SetActive(true); }
	}
}
