/*
 * Level setup: applies the shared HUD layout, hiding pick-up and stealth, looks up the
 * UIController, and shows the first hint bar one second after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class lv_9 : MonoBehaviour
{
    public GameObject _go_hintbar_0;
    public GameObject _go_hintbar_1;

    [Header("HUD INVCTOR")]
    public GameObject _Crouch;
    public GameObject _jump;
    public GameObject _attack;
    public GameObject _defence;
    public GameObject _pickUp;
    public GameObject _RunORWalk;
    public GameObject _stealth;

    UIController _uiController;

    void Start ()
    {
        ManageHud();
        _uiController = FindObjectOfType<UIController>();
        // CS_hb_0 is called by name, so renaming it silently stops the hint.
        Invoke("CS_hb_0", 1f);
    }
	
	void Update ()
    {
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

    public void CS_hb_0()
    {
        _go_hintbar_0.SetActive(true);
    }

}
