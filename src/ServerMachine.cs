using UnityEngine;

/// <summary>
/// Removes a machine's particle object, then hides its map marker.
/// </summary>
public class ServerMachine : MonoBehaviour {
    public GameObject _serverMachineParticle;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void DeactivatingActivatingParticle(GameObject _serrMachineParticle)
    {
        Debug.Log("de activating particle");
        _serrMachineParticle.SetActive(false);
        // Destroy takes effect at the end of the frame, so the object is still usable for the
        // marker call below.
        Destroy(_serrMachineParticle);

        _serrMachineParticle.gameObject.GetComponent<MapMarker>().hide();
    }
}
