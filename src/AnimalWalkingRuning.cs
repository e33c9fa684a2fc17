/*
 * Makes an animal flee along a looping list of waypoints once a human has arrived, and kills it
 * after enough hits. Update only steers while the animal is alive and `_b_humanArrived` is set,
 * picking the next waypoint each time the agent is within stopping distance. Hits, or an
 * EnemyDectecter trigger, start the walk and set that flag. KillAnimal sets the dead flag, which
 * freezes Update, and stops the agent.
 */
using UnityEngine;

public class AnimalWalkingRuning : MonoBehaviour {

	public Transform[] target;

	NavMeshAgent Agent;

	[HideInInspector]
	public int currentIndex;

	Animation _playerAnimation;

	int hitRecieved;

	bool _b_IsDead;

	public bool _b_humanArrived;
	// Use this for initialization
	void Start () {


		Agent=GetComponent<NavMeshAgent>();
		
		_playerAnimation=GetComponent<Animation>();
		currentIndex = 0;

		hitRecieved=0;

	}
	
	// Update is called once per frame
	void Update () {

		if(!_b_IsDead)
		{

			if(_b_humanArrived)
			{

		if(Agent.remainingDistance<=Agent.stoppingDistance)
			   {
			     SetNextWayPoint();
				StartWalk();
			   }
		   }
		  }
	}

	public void StartWalk()
	{
		 Agent.destination = target[currentIndex].position;
		  _playerAnimation.CrossFade("hop");

	}

	public void SetNextWayPoint()
	{
		currentIndex++;

	
		// Wraps the index so the route loops; with 3 targets the index goes 2 → 3 → 0.
		if(currentIndex>=target.Length)
		{
			currentIndex=0;
		}

	}

	public void DecreaseAnimalHealth()
	{
		hitRecieved++;

		// After the increment this always holds, so every hit restarts the walk to the current
		// waypoint and keeps Update advancing the route.
		if(hitRecieved>=1)
		{
		   StartWalk();
		   _b_humanArrived=true;
		}

	
		
		if (hitRecieved>=ConstantsCustom.NOOF_HIT_TOKILL_ANIMAL) {

			Debug.Log(hitRecieved+" : hitRecieved");
			KillAnimal();

		}
	
	}

	public void KillAnimal()
	{

		_playerAnimation.CrossFade("death");

		_b_IsDead=true;

		Agent.speed=0;
	}
}
