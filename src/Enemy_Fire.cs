/*
 * Enemy pistol: each shot turns the enemy to a target, then casts a 10-unit ray from Origin's
 * forward. A hit on a Player or CompanionAI tag plays the enemy's AudioSource and spawns BulletObj
 * at the hit point. Start needs a Muzzle_Flash child under Gun.
 */
using UnityEngine;

public class Enemy_Fire : MonoBehaviour
{
	public GameObject Player;
	public GameObject Companion;
	
	private GameObject Muzzle;
	
	public GameObject Gun;
	
	public Transform Origin;
	private RaycastHit R_Hit;
	public GameObject BulletObj;
	
	SoundManager _soundManager;
	
	void Start()
	{
		_soundManager = FindObjectOfType<SoundManager>();
		Muzzle = Gun.transform.FindChild("Muzzle_Flash").gameObject;
	}
	
	void Update()
	{
	}
	
	public void GunSound()
	{
		_soundManager.S_Fire_Pistol();
	}
	
	public void ShootFromPistol ()
	{
		
		if (Companion != null) 
		{
			// Random.value is in [0,1], so each target is picked about half the time when a
			// companion exists.
			if (Random.value < 0.5)
			{
				transform.LookAt (Companion.transform);
			} 
			else 
			{
				transform.LookAt (Player.transform);
			}		
		}
		else 
		{
			transform.LookAt (Player.transform);
		}
		Vector3 forward = Origin.transform.TransformDirection(Vector3.forward);
		
		// Without a muzzle object no ray is cast, so the shot only turns the enemy.
		if(Muzzle != null)
		{
			Muzzle.SetActive(true);
			if (Physics.Raycast (Origin.transform.position, forward, out R_Hit, 10.0f)) 
			{
				if (R_Hit.collider.gameObject.tag == "Player" || R_Hit.collider.gameObject.tag == "CompanionAI")
				{
					if(GetComponent<AudioSource>() != null)
					{
						GetComponent<AudioSource>().Play ();
					}
					Instantiate (BulletObj, R_Hit.point, Quaternion.identity);
				}
			}
		}
	}
}
