/*
 * Level setup: applies the same HUD layout as the other levels, with pick-up and stealth hidden
 * and the rest shown, then shows the first hint bar one second after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class lv_8 : MonoBehaviour
{
    public GameObject _hintbar_0;

    [Header("HUD INVCTOR")]
    public GameObject _Crouch;
    public GameObject _jump;
    public GameObject _attack;
    public GameObject _defence;
    public GameObject _pickUp;
    public GameObject _RunORWalk;
    public GameObject _stealth;

    void Start ()
    {
        ManageHud();
        // p30 is called by name, so renaming it silently stops the hint.
        Invoke("p30", 1f);
    }
	
	void Update ()
    {
	}

    void p30()
    {
        _hintbar_0.SetActive(true);
    }

    void ManageHud()
    {
        _Crouch.SetActive(true);
        _jump.SetActive(true);
        _attack.SetActive(true);
        _defence.SetActive(true);
        _pickUp.SetActive(false);
        _RunORWalk.SetActive(true);
        _stealth.SetActive(false);
    }

}
