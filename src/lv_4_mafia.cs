/*
 * Sets the HUD for this mafia level, logs the time scale and shows the first hint bar after one
 * second; YouKilledAWrongOne shows a separate hint bar.
 */
using UnityEngine;

public class lv_4_mafia : MonoBehaviour {

    public GameObject _hintbar_0, _hintBarWrongOne;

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
        Debug.Log("rime scale"+Time.timeScale);
        // Invoke delays use scaled time, so with Time.timeScale at zero the hint bar doesn't open;
        // the log above reports that value.
        Invoke("OpenHintBar_1", 1);
        ManageStartingHud();
    }
    /// <summary>
    /// Every button is switched off first, then the level's set is switched on. In the end attack,
    /// crouch, jump, defence and run/walk are visible, while stealth and equip-right stay hidden.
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

        _attack.SetActive(true);
        _Stealth.SetActive(false);
        _Crouch.SetActive(true);
        _Jump.SetActive(true);
        _Defence.SetActive(true);
        _EquiptRight.SetActive(false);
        _RunWalk.SetActive(true);
    }
    public void OpenHintBar_1()
    {
        _hintbar_0.SetActive(true);
    }
    public void YouKilledAWrongOne()
    {
        _hintBarWrongOne.SetActive(true);
    }
    // Update is called once per frame
    void Update () {
		
	}
}
