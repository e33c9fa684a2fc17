using UnityEngine;

/// <summary>
/// Resets time scale to normal when its scene starts, after pause or mission panels set it to zero.
/// </summary>
public class TimescaleClass : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Time.timeScale = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
