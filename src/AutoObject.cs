/*
 * Shows or hides another object after a delay, then can switch off its own GameObject. Each time
 * this object is enabled, the wait restarts from zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AutoObject : MonoBehaviour
{
    public float Time;
    public GameObject Object;
    public bool Deactivate_This;
    public bool Active;
    public bool DeActivate;

    void OnEnable()
    {
        StartCoroutine("Deactivate");
    }

    void Update()
    {
    }

    public IEnumerator Deactivate()
    {
        // Time is in scaled seconds, so a time scale of zero holds the change back indefinitely.
        yield return new WaitForSeconds(Time);
        if (Object != null)
        {
            // When Active is false, DeActivate alone sets Object's state.
            if (Active)
            {
                Object.SetActive(Active);
            }
            else
            {
                Object.SetActive(DeActivate);
            }
        }
        if (Deactivate_This)
        {
            this.gameObject.SetActive(false);
        }
    }
}
