using UnityEngine;

/// <summary>
/// The main menu's Exit button: quits the game.
/// </summary>
public class exit : MonoBehaviour {
	public void Exit() {
		Application.Quit();
	}
}
