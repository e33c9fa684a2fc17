using UnityEngine;
using Invector;

public class DieMeByCar : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Only objects tagged exactly "Vehicle" kill this character.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Vehicle")
        {
            // The death mode is set before health drops to zero so it is already in place.
            GetComponentInParent<v_AIAnimator>().deathBy = vCharacter.DeathBy.AnimationWithRagdoll;
            GetComponentInParent<v_AIAnimator>().currentHealth = 0;


        }
    }
}
