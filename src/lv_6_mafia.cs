/*
 * Sets this mafia level's HUD and opens the first hint bar one second after start.
 */
using UnityEngine;

public class lv_6_mafia : MonoBehaviour {

    public GameObject _hintbar_0;

    [Header("HUDS THIS LEVEL")]
    public GameObject _attack;
    public GameObject _Stealth;
    public GameObject _Crouch;
    public GameObject _Jump;
    public GameObject _Defence;
    public GameObject _EquiptRight;
    public GameObject _RunWalk;

    // Use this for initialization
    void Start()
    {
        // The delayed call looks up OpenHintBar_1 by name, so the method name and this string must
        // match.
        Invoke("OpenHintBar_1", 1);
        ManageStartingHud();
    }

    /// <summary>
    /// All buttons are cleared, then only crouch and run/walk are turned back on; attack, jump,
    /// defence, stealth and equip-right stay hidden.
    /// </summary>
    public void ManageStartingHud()
    {
        _attack.SetActive(false);
        _Stealth.SetActive(false);
        _Crouch.SetActive(false);
        _Jump.SetActive(false);
        _Defence.SetActive(false);
        _EquiptRight.SetActive(false);
        _RunWalk.SetActive(false);

        _attack.SetActive(false);
        _Stealth.SetActive(false);
        _Crouch.SetActive(true);
        _Jump.SetActive(false);
        _Defence.SetActive(false);
        _EquiptRight.SetActive(false);
        _RunWalk.SetActive(true);
    }

    // Update is called once per frame
    void Update () {
		
	}
    public void OpenHintBar_1()
    {
        _hintbar_0.SetActive(true);
    }
}
