/*
 * On Start, finds every object tagged "Cars" and gives each one's "Body_2" child a random colour.
 */
using UnityEngine;

public class CarColors : MonoBehaviour {

	// Use this for initialization
	void Start () {

		collectingAllCars();
	}
	
	public void collectingAllCars()
	{
	GameObject[] _gameobjectCars=GameObject.FindGameObjectsWithTag("Cars");
	
		Debug.Log("no of cars in the scene : "+_gameobjectCars.Length);
	
		for(int i=0;i<_gameobjectCars.Length;i++)
	{
	
		// Each tagged car needs a direct child named "Body_2"; FindChild returns null otherwise
		// and `.gameObject` throws.
		GameObject childOb=_gameobjectCars[i].transform.FindChild("Body_2").gameObject;
			
		Color ranCol = new Color(Random.value,Random.value,Random.value,0f);

		// Assigning through `.material` gives each renderer its own material instance, so cars get
		// separate colours.
		childOb.GetComponent<Renderer>().material.color=ranCol;	
	}
}
}
