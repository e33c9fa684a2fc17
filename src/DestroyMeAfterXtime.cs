using UnityEngine;

/// <summary>
/// Removes its object _f_DestroyTime seconds after Start; zero removes it at the end of the current
/// frame.
/// </summary>
public class DestroyMeAfterXtime : MonoBehaviour {

	public float _f_DestroyTime;
	// Use this for initialization
	void Start () {
		Destroy(gameObject,_f_DestroyTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
