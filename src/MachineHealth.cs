using UnityEngine;

/// <summary>
/// Logs the name of whatever hits this object.
/// </summary>
public class MachineHealth : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision hit)
    {
        Debug.Log(hit.gameObject.name + " : goli ka name");
    }
}
