/*
 * Hides a roof object while a player or vehicle is inside this trigger and shows it again when
 * either leaves.
 */
using UnityEngine;

public class stationRoofManager : MonoBehaviour
{
    public GameObject _go_roofTop;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    private void OnTriggerStay(Collider other)
    {
        // OnTriggerStay runs on every physics step, so the roof stays hidden while a Player- or
        // Vehicle-tagged object remains inside. An exit by either one shows the roof again, even
        // if the other is still inside.
        if (other.gameObject.tag == "Player" || other.gameObject.tag== "Vehicle")
        {
            _go_roofTop.SetActive(false);
        }
    }
   
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player"|| other.gameObject.tag == "Vehicle")
        {
            _go_roofTop.SetActive(true);
        }
    }
}
