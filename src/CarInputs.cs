using UnityEngine;

public class CarInputs : MonoBehaviour {

	public int Accelerate_Speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Works as a held-button flag: 1 while pressed, 0 after release.
	/// </summary>
	public void SetButtonDown()
	{
		Accelerate_Speed = 1;
	}

	public void SetButtonUp()
	{
		Accelerate_Speed = 0;
	}
}
