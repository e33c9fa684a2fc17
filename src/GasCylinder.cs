/*
 * Gas leak sequence: both particle objects start hidden. A Player leaving this object's collision
 * or trigger shows the leak button. ActivateHighPressureGas hides that button, shows the
 * high-pressure particles, and 2.5 s later adds the low-pressure ones and disables this component.
 */
using UnityEngine;

public class GasCylinder : MonoBehaviour
{
    public GameObject _go_High_prssureGasParticle;
    public GameObject _go_Low_prssureGasParticle;
    public GameObject _go_LeakGasButton;
    void Start ()
    {
        _go_High_prssureGasParticle.SetActive(false);
        _go_Low_prssureGasParticle.SetActive(false);
    }
	
	void Update ()
    {
	    
	}

    public void ActivateHighPressureGas()
    {
        _go_LeakGasButton.SetActive(false);
        _go_High_prssureGasParticle.SetActive(true);
        // Both particle objects stay active after this, because nothing here hides the
        // high-pressure one.
        Invoke("ActivateLowPressureGas", 2.5f);
    }

    public void ActivateLowPressureGas()
    {
        _go_Low_prssureGasParticle.SetActive(true);
        GetComponent<GasCylinder>().enabled = false;
    }

    void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("Player ne mje chor dia");
            _go_LeakGasButton.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("Player Released me");
            _go_LeakGasButton.SetActive(true);
        }
    }

}
