/*
 * Trigger on a child of the player that keeps the parent EnemyLookAt's EnemiesInRange and
 * VehiclesInRange in step with tagged objects entering and leaving.
 */
using UnityEngine;

public class PlayerTrigger : MonoBehaviour {

	private EnemyLookAt PlayerLook;

	// Use this for initialization
	void Start () {
		PlayerLook = transform.parent.GetComponent<EnemyLookAt>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Enemy" || col.gameObject.tag == "AttackingAnimal" ||col.gameObject.tag == "animal") {
			// Enemies, attacking animals and animals share one list, chosen by these three tags.
			PlayerLook.EnemiesInRange.Add (col.gameObject);
		}

		if (col.gameObject.tag == "Vehicle" || col.gameObject.tag == "VehicleA") {
			PlayerLook.VehiclesInRange.Add (col.gameObject);
		}
	}

	public void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Enemy" || col.gameObject.tag == "AttackingAnimal" ||col.gameObject.tag == "animal") {
			// The tag tests must match those in OnTriggerEnter, so every object that was added can
			// be removed again.
			PlayerLook.EnemiesInRange.Remove (col.gameObject);
		}

		if (col.gameObject.tag == "Vehicle" || col.gameObject.tag == "VehicleA") {
			PlayerLook.VehiclesInRange.Remove (col.gameObject);
		}
	}

}
