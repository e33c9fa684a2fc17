/*
 * Sets up the level's HUD, opens the first hint bar one second after start, and reports mission
 * completion to the UIController two seconds after MissionComplete is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class lv_10_mafia : MonoBehaviour
{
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
    void Start()
    {
        // Uses the first UIController found in the scene.
        _uiController = FindObjectOfType<UIController>();
        Invoke("OpenHintBar_1", 1);
        ManageStartingHud();
    }
    public void ManageStartingHud()
    {
        _attack.SetActive(false);
        _Stealth.SetActive(false);
        _Crouch.SetActive(false);
        _Jump.SetActive(false);
        _Defence.SetActive(false);
        _EquiptRight.SetActive(false);
        _RunWalk.SetActive(false);

        //attack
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

    public void MissionComplete()
    {
        // Latea is invoked by name, so renaming it breaks the delayed completion.
        Invoke("Latea", 2f);
    }
    void Latea()
    {
        _uiController.MissionComplete();
    }
}
