/*
 * At start, shows the attack, crouch, jump, defence and run/walk controls, hides stealth and
 * equip-right, and opens the first hint bar one second later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class lv_2_mafia : MonoBehaviour
{

    public GameObject _hintBar_0;

    [Header("HUDS THIS LEVEL")]
    public GameObject _Crouch;
    public GameObject _Jump;
    public GameObject _attack;
    public GameObject _Stealth;
    public GameObject _Defence;
    public GameObject _EquiptRight;
    public GameObject _RunWalk;
    // Use this for initialization
    void Start()
    {
        ManageStartingHud();
        // Invoke looks up OpenHintBar_0 by name, so the method must keep that name.
        Invoke("OpenHintBar_0", 1f);
    }

    public void OpenHintBar_0()
    {
        _hintBar_0.SetActive(true);
    }

    public void ManageStartingHud()
    {
        _attack.SetActive(true);
        _Stealth.SetActive(false);
        _Crouch.SetActive(true);
        _Jump.SetActive(true);
        _Defence.SetActive(true);
        _EquiptRight.SetActive(false);
        _RunWalk.SetActive(true);
    }
}
