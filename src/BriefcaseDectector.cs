/*
 * Drives a briefcase-bomb sequence. A hint is shown first, then a blast button. Firing the blast
 * turns on the explosion and direction objects, removes the fire button and briefcase two seconds
 * later, and releases the fences to physics.
 */
using UnityEngine.UI;
using UnityEngine;

public class BriefcaseDectector : MonoBehaviour
{
    public GameObject[] Fences;
    public GameObject _hintBar_BlastTheBombHint;
    public GameObject _go_BlastButton;
    public GameObject _go_fireButton;
    public GameObject _go_briefCase;
    public GameObject _go_Explosions;
    public GameObject _go_direction;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void BreafCaseFunctionality()
    {
        _hintBar_BlastTheBombHint.SetActive(true);
    }
    public void OpenBlastBombButton()
    {
        _go_BlastButton.SetActive(true);
    }
    void RemoveFireButtonAndBriefcase()
    {
        Destroy(_go_fireButton);
        Destroy(_go_briefCase);
    }
    public void Fire_Blast()
    {
        _go_Explosions.SetActive(true);
        _go_direction.SetActive(true);
        // Invoked by name, so renaming RemoveFireButtonAndBriefcase breaks the delayed cleanup.
        Invoke("RemoveFireButtonAndBriefcase", 2f);
        for (int i = 0; i < Fences.Length; i++)
        {
            // Clearing isKinematic hands each fence to the physics engine so the blast can knock
            // it over, so every fence needs a Rigidbody.
            Fences[i].gameObject.GetComponent<Rigidbody>().isKinematic = false;
        }


    }
}
