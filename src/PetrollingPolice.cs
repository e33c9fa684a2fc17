/*
 * When an object tagged "Vehicle" or "VehicleA" enters this police trigger, it shows the custody
 * hint and reports mission failure to UIController 2 s later.
 */
using UnityEngine;

public class PetrollingPolice : MonoBehaviour {

	private UIController _uiController;
	public GameObject _hintBarUnderCustody;
	// Use this for initialization
	void Start () {

		_uiController = FindObjectOfType<UIController> ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void MisionFail()
	{
		
		_uiController.MissionFail ();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Vehicle" || other.gameObject.tag == "VehicleA") {

			Debug.Log ("Mission Fail");

			_hintBarUnderCustody.SetActive (true);
			// The 2 s delay leaves the custody hint on screen before the fail screen.
			Invoke ("MisionFail", 2f);
		}
	}
}
