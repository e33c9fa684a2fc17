/*
 * Sets the HUD, opens the first hint after one second, and reports mission complete to the UI
 * controller two seconds after MissionComplete is called.
 */
using UnityEngine;

public class lv_8_mafia : MonoBehaviour {

    public GameObject _hintbar_0;

    [Header("HUDS THIS LEVEL")]
    public GameObject _attack;
    public GameObject _Stealth;
    public GameObject _Crouch;
    public GameObject _Jump;
    public GameObject _Defence;
    public GameObject _EquiptRight;
    public GameObject _RunWalk;

    private UIController _uiController;
	// Use this for initialization
	void Start ()
    {
        _uiController = FindObjectOfType<UIController>();
        Invoke("OpenHintBar_1", 1);
        ManageStartingHud();
    }
    /// <summary>
    /// Final set: attack, jump, defence and run/walk on; crouch, stealth and equip-right off.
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
        _Crouch.SetActive(false);
        _Jump.SetActive(true);
        _Defence.SetActive(true);
        _EquiptRight.SetActive(false);
        _RunWalk.SetActive(true);
    }
    public void OpenHintBar_1()
    {
        _hintbar_0.SetActive(true);
    }
    /// <summary>
    /// Only schedules the report; the UI controller's MissionComplete is called later from Latea.
    /// </summary>
    public void MissionComplete()
    {
        Invoke("Latea", 2f);
    }
    void Latea()
    {
        _uiController.MissionComplete();
    }
}
