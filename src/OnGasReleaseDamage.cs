/*
 * OnGasReleaseDamageFun starts four coroutines. Each waits a random 0–1 s and then zeroes the
 * `currentHealth` of one police entry, so the deaths are staggered.
 */
using UnityEngine;
using System.Collections;

public class OnGasReleaseDamage : MonoBehaviour {

	/// <summary>
	/// Needs at least four entries, each with v_AIAnimator; indices 0–3 are each zeroed exactly
	/// once, and p4_die handles index 0.
	/// </summary>
	public GameObject[] _go_police;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnGasReleaseDamageFun()
	{
		StartCoroutine ("p1_die");
		StartCoroutine ("p2_die");
		StartCoroutine ("p3_die");
		StartCoroutine ("p4_die");



	}


	IEnumerator p1_die()
	{
		// Random.Range with floats can return either end of the range, so the delay is 0 to 1 s
		// inclusive.
		yield return new WaitForSeconds(Random.Range(0f, 1f));
		_go_police [1].GetComponent<Invector.v_AIAnimator> ().currentHealth = 0;

	
	}

	IEnumerator p2_die()
	{
		yield return new WaitForSeconds(Random.Range(0f, 1f));
		_go_police [2].GetComponent<Invector.v_AIAnimator> ().currentHealth = 0;
	
	}
	IEnumerator p3_die()
	{
		yield return new WaitForSeconds(Random.Range(0f, 1f));
		_go_police [3].GetComponent<Invector.v_AIAnimator> ().currentHealth = 0;
	
	}
	IEnumerator p4_die()
	{
		yield return new WaitForSeconds(Random.Range(0f, 1f));
		_go_police [0].GetComponent<Invector.v_AIAnimator> ().currentHealth = 0;
	}
}
