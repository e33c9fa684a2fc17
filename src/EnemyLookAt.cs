/*
 * Finds the nearest enemy from EnemiesInRange and aims at it. Entries tagged Untagged are dropped
 * first, and only enemies under 100 units away count. The stealth and shackle variants also move
 * this object to an offset child of that enemy and turn the enemy. The shackle variant starts
 * Character_Weapons.Shackle_Attack even when no enemy is found. A pistol shot casts a 10-unit ray
 * and spawns Bullet where it hits an Enemy-tagged collider.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyLookAt : MonoBehaviour
{
	public Transform Nearest_Enemy;
	[HideInInspector]public Transform Nearest_Vehicle;
	public Transform Origin;
	private RaycastHit R_Hit;
	
	public GameObject Gun;
	public GameObject Bullet;
	private GameObject Muzzle;
	
	private SoundManager _soundManager;
	
	/// <summary>
	/// Rebuilt from EnemiesInRange on every search; it holds nothing between calls.
	/// </summary>
	private List <Transform> Enemies_Pos = new List <Transform> ();
	public List<GameObject> EnemiesInRange = new List<GameObject> ();
	
	private List <Transform> Vehicles_Pos = new List <Transform> ();
	[HideInInspector]public List<GameObject> VehiclesInRange = new List<GameObject> ();
	
	void Start() 
	{
		_soundManager = FindObjectOfType<SoundManager> ();
		// Gun must have a child named Muzzle_Flash, or this line throws.
		Muzzle = Gun.transform.FindChild ("Muzzle_Flash").gameObject;
	}
	
	void Update () 
	{
	}
	
	public void Look_Enemy()
	{
		Enemies_Pos.Clear ();
		
		// Walks backward so removing an entry does not shift the unvisited ones.
		for(var i = EnemiesInRange.Count - 1; i > -1; i--)
		{
			if(EnemiesInRange[i].gameObject.tag == "Untagged")
			{
				EnemiesInRange.Remove(EnemiesInRange[i]);
			}
		}
		
		for(int v = 0; v < EnemiesInRange.Count; v++)
		{
			Enemies_Pos.Add(EnemiesInRange[v].transform);
		}

		Distance_Calculator ();
	}

	void Distance_Calculator()
	{
		Nearest_Enemy = null;
		// 100 is the search cutoff. Enemies at 30 and 120 units give the one at 30. With only the
		// one at 120, Nearest_Enemy stays null and nothing turns.
		float _f_distance = 100.00f;
		for (int i = 0; i < Enemies_Pos.Count; i++) 
		{
			float dist = Vector3.Distance (this.gameObject.transform.position, Enemies_Pos [i].transform.position);
			if (dist < _f_distance) 
			{
				_f_distance = dist;
				Nearest_Enemy = Enemies_Pos [i];
			}
		}
		if (Nearest_Enemy != null) 
		{
			transform.LookAt (Nearest_Enemy.transform);
		}
	}

	public void ShootFromPistol ()	
	{	
		Vector3 forward = Origin.transform.TransformDirection(Vector3.forward);
		
		// Nothing here switches the muzzle flash off again.
		Muzzle.SetActive(true);
		if(Gun.GetComponent<AudioSource>() != null)
		{
			Gun.GetComponent<AudioSource>().Play ();
		}
		
		// Sound and flash happen whatever the ray hits; only an Enemy-tagged hit within 10 units
		// spawns Bullet.
		if (Physics.Raycast(Origin.transform.position, forward, out R_Hit, 10.0f))
		{
			if(R_Hit.collider.gameObject.tag == "Enemy")
			{
				Instantiate (Bullet, R_Hit.point, Quaternion.identity);
			}
		}
	}

	public void Stealth_Look_Enemy()
	{
		Enemies_Pos.Clear ();
		
		for(var i = EnemiesInRange.Count - 1; i > -1; i--)
		{
			if(EnemiesInRange[i].gameObject.tag == "Untagged")
			{
				EnemiesInRange.Remove(EnemiesInRange[i]);
			}
		}
		
		for(int v = 0; v < EnemiesInRange.Count; v++)
		{
			Enemies_Pos.Add(EnemiesInRange[v].transform);
		}
		
		Stealth_Distance_Calculator ();
	}
	
	void Stealth_Distance_Calculator()
	{
		Nearest_Enemy = null;
		float _f_distance = 100.00f;
		for (int i = 0; i < Enemies_Pos.Count; i++) 
		{
			float dist = Vector3.Distance (this.gameObject.transform.position, Enemies_Pos [i].transform.position);
			if (dist < _f_distance) 
			{
				_f_distance = dist;
				Nearest_Enemy = Enemies_Pos [i];
			}
		}
		if (Nearest_Enemy != null) 
		{
			// The chosen enemy needs a child named Stealth_Offset. The enemy is pointed at this
			// object and then rotated 180 degrees, so it ends up facing away.
			this.gameObject.transform.position = Nearest_Enemy.gameObject.transform.FindChild("Stealth_Offset").transform.position;
			Nearest_Enemy.gameObject.transform.LookAt(this.gameObject.transform.position);
			Nearest_Enemy.transform.Rotate(0, 180,0);
			
			transform.LookAt (Nearest_Enemy.transform);
		}
	}
	
	public void Shackle_Look_Enemy()
	{
		Enemies_Pos.Clear ();
		
		for(var i = EnemiesInRange.Count - 1; i > -1; i--)
		{
			if(EnemiesInRange[i].gameObject.tag == "Untagged")
			{
				EnemiesInRange.Remove(EnemiesInRange[i]);
			}
		}
		
		for(int v = 0; v < EnemiesInRange.Count; v++)
		{
			Enemies_Pos.Add(EnemiesInRange[v].transform);
		}
		
		Shackle_Distance_Calculator ();
	}
	
	void Shackle_Distance_Calculator()
	{
		Nearest_Enemy = null;
		float _f_distance = 100.00f;
		for (int i = 0; i < Enemies_Pos.Count; i++) 
		{
			float dist = Vector3.Distance (this.gameObject.transform.position, Enemies_Pos [i].transform.position);
			if (dist < _f_distance) 
			{
				_f_distance = dist;
				Nearest_Enemy = Enemies_Pos [i];
			}
		}
		if (Nearest_Enemy != null) 
		{
			// The chosen enemy needs a child named Shackle_Offset. Unlike the stealth case, the
			// enemy is left facing this object.
			this.gameObject.transform.position = Nearest_Enemy.gameObject.transform.FindChild("Shackle_Offset").transform.position;
			Nearest_Enemy.gameObject.transform.LookAt(this.gameObject.transform.position);
			
			transform.LookAt (Nearest_Enemy.transform);
		}
		GetComponent<Character_Weapons>().Shackle_Attack();
	}


	/// <summary>
	/// Same 100-unit nearest search for vehicles, but it only records Nearest_Vehicle and does not
	/// turn anything.
	/// </summary>
	public void Vehicle_DistanceCalculator()
	{
		Nearest_Vehicle = null;
		float _f_distance = 100.00f;
		
		Vehicles_Pos.Clear ();
		
		for(int v = 0; v < VehiclesInRange.Count; v++)
		{
			Vehicles_Pos.Add(VehiclesInRange[v].transform);
		}
		
		for (int i = 0; i < Vehicles_Pos.Count; i++) 
		{
			float dist = Vector3.Distance (this.gameObject.transform.position, Vehicles_Pos [i].transform.position);
			if (dist < _f_distance) 
			{
				_f_distance = dist;
				Nearest_Vehicle = Vehicles_Pos [i];
			}
		}
	}
	
	public void GunSound()
	{
		_soundManager.S_Fire_Pistol ();
	}
}
