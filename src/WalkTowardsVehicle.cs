/*
 * A character that dies on contact with an object tagged "Vehicle" or "VehicleA": it runs
 * OnEnemyDead if present, destroys itself, and makes the assigned vehicle's rigidbody
 * non-kinematic again.
 */
using UnityEngine;

public class WalkTowardsVehicle : MonoBehaviour {

	public VehicleCustomController _vehicleCustomController;

	UIController _uiController;

	// Use this for initialization
	void Start () {

		_uiController = FindObjectOfType<UIController> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Vehicle" || other.gameObject.tag == "VehicleA") {

	
						if (GetComponent<OnEnemyDead> () != null) {
								GetComponent<OnEnemyDead> ().EnemyDead ();
						}

						// Destroy takes effect at the end of the frame, so the call after it still
						// runs on this object.
						Destroy (this.gameObject);

						_vehicleCustomController.ResetKinemetics ();
				}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Vehicle" || other.gameObject.tag=="VehicleA")
		{
			Debug.Log("samnay ka trigger chal gaya");

			// Clearing kinematic on the vehicle both before and after the destroy has the same
			// result; setting it to false twice changes nothing.
			_vehicleCustomController.ResetKinemetics ();

			if (GetComponent<OnEnemyDead> () != null) {
				GetComponent<OnEnemyDead> ().EnemyDead ();
			}

			Destroy (this.gameObject);

			_vehicleCustomController.ResetKinemetics ();
		}
	}

	void DEstroyObj()
	{
		Destroy (this.gameObject);
	}
}
