using UnityEngine;

public class BiteCollider : MonoBehaviour {

	Invector.vThirdPersonMotor _motor;
	// Use this for initialization
	void Start () {

		// Finds the motor at start; collision entry does nothing here.
		_motor = FindObjectOfType<Invector.vThirdPersonMotor> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other)
	{

	}

}
