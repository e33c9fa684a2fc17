/*
 * Each time the object is enabled, it hides both fade overlays, shows FadeIn for 2 s, then
 * switches the listed objects on and off and shows FadeOut.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CutSceneFade : MonoBehaviour {

	public GameObject FadeIn;
	public GameObject FadeOut;

	public GameObject[] ObjectToactivate;

	public GameObject[] ObjectToDeactivate;
	// Use this for initialization
	void OnEnable () {

		FadeIn.SetActive (false);
		FadeOut.SetActive (false);

		// Started by name, so the coroutine must stay named "Activate".
		StartCoroutine("Activate");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public IEnumerator Activate()
	{
		FadeIn.SetActive (true);
		
		yield return new WaitForSeconds (2f);
		
		FadeIn.SetActive (false);
		
		// Activation runs before deactivation, so an object listed in both arrays ends up
		// inactive.
		for (int i=0; i<ObjectToactivate.Length; i++) {

			ObjectToactivate [i].SetActive (true);
		}

		for (int i=0; i<ObjectToDeactivate.Length; i++) {

			ObjectToDeactivate [i].SetActive (false);
		}

			
		FadeOut.SetActive (true);
			
		yield return new WaitForSeconds (2f);
	}

}
