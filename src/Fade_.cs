using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Fades this object's Image to black over ConstantsCustom.FADE_TIME, then back to clear over the
/// same time, so the full cycle takes twice FADE_TIME. Fade_Func stores the two arrays and starts
/// the coroutine. AlphaOnWin clears the overlay and destroys this object.
/// </summary>
public class Fade_ : MonoBehaviour {

	private Image Screen;
	private GameObject[] Activate, Deactivate;
	
	void Start()
	{
		Screen = gameObject.GetComponent<Image> ();
	}
	
	void Update()
	{
	}
	
	public void Fade_Func(GameObject[] Act, GameObject[] DeAct)
	{
		Activate = Act;
		Deactivate = DeAct;
		StartCoroutine ("Start_Fade");
	}
	
	IEnumerator Start_Fade()
	{
		FadeToBlack ();
		
		yield return new WaitForSeconds(ConstantsCustom.FADE_TIME);
		
		FadeFromBlack ();
		
		yield return new WaitForSeconds(ConstantsCustom.FADE_TIME);


	}
	
	private void FadeToBlack()
	{
		Screen.color = Color.black;
		// The alpha is reset first, so the cross-fade always starts fully transparent, whatever
		// state it was left in.
		Screen.canvasRenderer.SetAlpha(0.0f);
		Screen.CrossFadeAlpha (1.0f, ConstantsCustom.FADE_TIME, false);
	}
	
	public void FadeFromBlack()
	{
		Screen.color = Color.black;
		Screen.canvasRenderer.SetAlpha(1.0f);
		Screen.CrossFadeAlpha (0.0f, ConstantsCustom.FADE_TIME, false);
	}

	public void AlphaOnWin()
	{
		Debug.Log("alpha call hogaya");
		// After Destroy, no later fade can run on this object.
		Screen.canvasRenderer.SetAlpha(0.0f);
		Destroy(this.gameObject);
	}
}
