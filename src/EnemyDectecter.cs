/*
 * Trigger on a child of an animal: the first time the player enters, it makes the parent's
 * AnimalWalkingRuning start fleeing.
 */
using UnityEngine;

public class EnemyDectecter : MonoBehaviour {

	AnimalWalkingRuning _animalwalkingRunning;

	bool _b_AlreadyRun;

	void Start () {
	
		// The parent must carry AnimalWalkingRuning, or the call in OnTriggerEnter fails.
		_animalwalkingRunning=transform.parent.gameObject.GetComponent<AnimalWalkingRuning>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			Debug.Log("bhagoo humans are comming");

			// The flag ensures that only the first entry starts the walk.
			if(!_b_AlreadyRun)
			   {
			_animalwalkingRunning._b_humanArrived=true;
			
			_animalwalkingRunning.StartWalk();


				_b_AlreadyRun=true;

				}
			
		}
	}
}
