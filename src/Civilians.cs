using UnityEngine;

public class Civilians : MonoBehaviour {
	
	UIController _uiController;

	public GameObject _go_regdollBody;
	// Use this for initialization
	void Start () {
	
		_go_regdollBody.SetActive (false);

		_uiController = FindObjectOfType<UIController> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void CreateRegdoll()
	{

	

		Debug.Log ("regdoll created");

		// The ragdoll must not be a child of this object, which is hidden on the next line.
		_go_regdollBody.SetActive (true);

		gameObject.SetActive (false);

		Invoke ("MissionFail", 1.5f);
	}

	public void MissionFail()
	{
		Debug.Log ("civilian se mission fail called");

		_uiController.MissionFail ();
	}
}
