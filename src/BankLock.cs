/*
 * Sets the animator's OpenLock bool when a Player-tagged collider enters this trigger;
 * OpeningBankLock can also be called directly.
 */
using UnityEngine;

public class BankLock : MonoBehaviour
{
    public Animator _animator;

	void Start ()
    {
	    
	}
	
	void Update ()
    {
	    
	}

    public void OpeningBankLock()
    {
        _animator.SetBool("OpenLock", true);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            OpeningBankLock();
        }
    }

}
