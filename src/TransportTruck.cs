/*
 * Loads the car (`childOb`) onto the truck: on the first collision or trigger contact with it,
 * this component disables itself, parents the car to `parentOb`, and turns off its driving, input
 * and audio. It also makes the car's rigidbody kinematic. Five seconds later it reports mission
 * completion. Only the trigger path also activates the cut scene.
 */
using UnityEngine;

public class TransportTruck : MonoBehaviour {

	public GameObject _cutScene;
	public GameObject childOb;
	public GameObject parentOb;
	lv_9 _lv_9;
	Vector3 _v3_CarPosition;
	UIController _uicontroller;
	Fade_ _fade;

	// Use this for initialization
	void Start () {
		_fade = FindObjectOfType<Fade_> ();
		
		_uicontroller = FindObjectOfType<UIController> ();


		_lv_9 = FindObjectOfType<lv_9> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Parent(GameObject parentOb, GameObject childOb)
	{
		childOb.transform.parent = parentOb.transform;
		// Parenting keeps the world scale by rewriting localScale; resetting it to (1,1,1) makes
		// the car take on `parentOb`'s scale.
		childOb.transform.localScale=new Vector3(1,1,1);
	}

	void OnCollisionEnter(Collision other)
	{
		// Unity still sends collision messages to disabled scripts, so this check, together with
		// the disable on the next line, lets only the first contact run.
		if (enabled && other.gameObject == childOb) {

			GetComponent<TransportTruck> ().enabled = false;
			Parent(parentOb, childOb);

			childOb.GetComponent<VehicleCustomController>().enabled=false;
			childOb.GetComponent<EVP.VehicleStandardInput> ().enabled = false;
			// Kinematic, so physics no longer moves the parented car off the truck.
			childOb.GetComponent<Rigidbody> ().isKinematic = true;
			childOb.GetComponent<EVP.VehicleAudio> ().enabled = false;


			Invoke ("MisisionPass",5f);


		}


	}

	void OnTriggerEnter(Collider other)
	{

		if (enabled && other.gameObject == childOb) {

			GetComponent<TransportTruck> ().enabled = false;
			Parent(parentOb, childOb);

			childOb.GetComponent<VehicleCustomController>().enabled=false;
			childOb.GetComponent<EVP.VehicleStandardInput> ().enabled = false;
			childOb.GetComponent<Rigidbody> ().isKinematic = true;
			childOb.GetComponent<EVP.VehicleAudio> ().enabled = false;

			// Only the trigger path starts the cut scene; a solid collision completes the mission
			// without it.
			_cutScene.SetActive (true);

			Invoke ("MisisionPass",5f);

		}


	}

	void MisisionPass()
	{
		_uicontroller.MissionComplete ();
	}
}
