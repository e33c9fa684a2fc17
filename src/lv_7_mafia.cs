/*
 * Sets the HUD for this mafia level and opens the first hint bar after one second. Two seconds
 * after MissionCompletelate is called, it reports mission complete to the UI controller.
 */
using UnityEngine;

public class lv_7_mafia : MonoBehaviour {

    public GameObject _hintbar_0;

    [Header("HUDS THIS LEVEL")]
    public GameObject _attack;
    public GameObject _Fire;
    public GameObject _Stealth;
    public GameObject _Crouch;
    public GameObject _Jump;
    public GameObject _Defence;
    public GameObject _EquiptRight;
    public GameObject _RunWalk;
    private UIController _uiController;
	void Start ()
    {
        // Looked up in Start, so the UI controller must already be in the scene; missionComplete
        // uses this cached reference.
        _uiController = FindObjectOfType<UIController>();
        Invoke("OpenHintBar_1", 1);
        ManageStartingHud();
    }

    /// <summary>
    /// After clearing, attack, crouch, jump and run/walk are visible, while fire, defence, stealth
    /// and equip-right stay hidden.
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
        _Fire.SetActive(false);
        _Fire.SetActive(false);

        _attack.SetActive(true);
        _Stealth.SetActive(false);
        _Crouch.SetActive(true);
        _Jump.SetActive(true);
        _Defence.SetActive(false);
        _EquiptRight.SetActive(false);
        _RunWalk.SetActive(true);
    }
    public void OpenHintBar_1()
    {
        _hintbar_0.SetActive(true);
    }
    public void MissionCompletelate()
    {
        Invoke("missionComplete", 2);
    }
    void missionComplete()
    {
        _uiController.MissionComplete();
    }
}
