/*
 * Unity component whose ads method pauses the game by zeroing timeScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnityAds : MonoBehaviour {
	public string UnityAd_ID;

	void Start ()
	{

	}
	
	void Update () {

	}
	
	public void ads ()
	{
		// Scaled time and physics stop until timeScale becomes nonzero again.
		Time.timeScale=0;
	}
}
