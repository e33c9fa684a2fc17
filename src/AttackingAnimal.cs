/*
 * Makes a predator that idles until the player enters its trigger, then chases through the NavMesh
 * agent and plays its attack animation once within stopping distance. It stops chasing when the
 * remaining path reaches 8 units or more. Animation clips and contact damage are chosen by the
 * GameObject's name (BEAR, CROCODILE, STANDARD_WOLF). `_b_humanArrived` gates the chase in Update,
 * and `_b_IsDead` blocks further chasing and damage. After a set number of hits, KillAnimal
 * disables both this component and the agent.
 */
using UnityEngine;

public class AttackingAnimal : MonoBehaviour {

	public Transform target;

	NavMeshAgent Agent;

	[HideInInspector]
	public int currentIndex;

	Animation _playerAnimation;

	int hitRecieved;

	bool _b_IsDead;

	[HideInInspector]

	public bool _b_humanArrived;

	Invector.vThirdPersonMotor _motor;

	public GameObject _go_bloodSplash;


	// Use this for initialization
	void Start () {


		Agent=GetComponent<NavMeshAgent>();
		
		_playerAnimation=GetComponent<Animation>();

		hitRecieved=0;

		// Caches the player motor that OnCollisionEnter damages; a motor must exist in the scene
		// before this animal touches the player.
		_motor = FindObjectOfType<Invector.vThirdPersonMotor> ();

			if(gameObject.name=="STANDARD_WOLF")
			{
		_playerAnimation.CrossFade ("idleLookAround");
		}
		else
		{
			_playerAnimation.CrossFade ("idle");
		}

		// Starts with the blood splash hidden, so it only appears after ShowBloodSplash.
		turnOffBloodSplash ();
		
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKey (KeyCode.D)) {
			ShowBloodSplash();
		}

		if(_b_humanArrived)
		{
		if(!_b_IsDead)
		{
		
		
		// Once the agent is within stopping distance, this attacks every frame;
		// startAttakingOnHuman also re-aims the destination at the target's current position.
		if(Agent.remainingDistance<=Agent.stoppingDistance)
		{
			
			startAttakingOnHuman();

			   }

		}
		   }
	}

	public void StartWalkToKillHuman()
	{
	Agent.destination = target.position;

		if (gameObject.name == "BEAR") {
			_playerAnimation.CrossFade ("run");

		} else if (gameObject.name == "CROCODILE") {

			_playerAnimation.CrossFade ("run");

		} else if (gameObject.name == "STANDARD_WOLF") {

			_playerAnimation.CrossFade ("run");

		}

	}

	public void startAttakingOnHuman()
	{
		if (gameObject.name == "BEAR") {
			_playerAnimation.CrossFade ("shoot");

		} else if (gameObject.name == "CROCODILE") {

			_playerAnimation.CrossFade ("shoot");

		} else if (gameObject.name == "STANDARD_WOLF") {

			_playerAnimation.CrossFade ("standBite");

		}

		Agent.destination = target.position;

		// If the target has pulled away, for example a remaining distance of 9, the chase flag is
		// cleared and the animal idles. The chase only resumes after OnTriggerEnter fires again.
		if(Agent.remainingDistance>=8f)
		{
			_b_humanArrived=false;
			
			_playerAnimation.CrossFade ("idle");

		}
		
		else
		{ 
			if (gameObject.name == "BEAR") {
				_playerAnimation.CrossFade ("shoot");

			} else if (gameObject.name == "CROCODILE") {

				_playerAnimation.CrossFade ("shoot");



			} else if (gameObject.name == "STANDARD_WOLF") {

				_playerAnimation.CrossFade ("standBite");
	
			}

		}

	

	}

	void OnCollisionEnter( Collision other)
	{


		if(other.gameObject.tag=="Player")
		{
			if(_b_IsDead==false)
			{
						Debug.Log ("Health decrease ka fun call hora");

				// The damage amount is picked by name; a GameObject with any other name deals no
				// damage.
				if (gameObject.name == "BEAR") {

			_motor.TakeDamageFromAnimal(ConstantsCustom.HEALTH_DECREASEAMOUNT_BEAR);

				} else if (gameObject.name == "CROCODILE") {


			_motor.TakeDamageFromAnimal(ConstantsCustom.HEALTH_DECREASEAMOUNT_CROCODILE);

				} else if (gameObject.name == "STANDARD_WOLF") {


			_motor.TakeDamageFromAnimal(ConstantsCustom.HEALTH_DECREASEAMOUNT_CROCODILE);

				} 


			}
		}
	}

	public void ShowBloodSplash()
	{
		_go_bloodSplash.SetActive (true);
		
		// Schedules the hide by method name, so each splash lasts about 0.5 s.
		Invoke ("turnOffBloodSplash", 0.5f);
	}
	void turnOffBloodSplash()
	{

		_go_bloodSplash.SetActive (false);
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			if(_b_IsDead==false)
		    {
		    	StartWalkToKillHuman();


				// Only the first entry sets the flag, which makes Update start checking distance
				// to the target.
				if(!_b_humanArrived)
				{
					StartWalkToKillHuman();
					_b_humanArrived=true;
				}

			}
		}
	}


	public void DecreaseThisAnimalHealth()
	{
	
		
		
		hitRecieved++;
		
		ShowBloodSplash ();

		// The dead check keeps KillAnimal from running again; the blood splash still shows on hits
		// after death. With the constant at 3, the third hit kills.
		if (hitRecieved>=ConstantsCustom.NOOF_HIT_TOKILL_WILD_ANIMAL && _b_IsDead==false) {

			Debug.Log(hitRecieved+" : hitRecieved");
		
			KillAnimal();

		}
		
	}
	
	public void KillAnimal()
	{
		if (gameObject.name == "BEAR") {
			_playerAnimation.CrossFade ("2LegsDeath");

		} else if (gameObject.name == "CROCODILE") {

			_playerAnimation.CrossFade ("die");

		} else if (gameObject.name == "STANDARD_WOLF") {

			_playerAnimation.CrossFade ("dead");
		}

		_b_IsDead=true;
		
		Agent.speed=0;

		// Disabling this component stops Update, and disabling the agent halts navigation, so the
		// corpse stays where it fell.
		GetComponent<AttackingAnimal>().enabled=false;
		GetComponent<NavMeshAgent>().enabled=false;
	}


}
