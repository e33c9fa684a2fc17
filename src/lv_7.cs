/*
 * Level setup: turns on crouch, jump, attack, defence and run/walk, turns off pick-up and stealth,
 * resets the stored tree count to zero, and shows the first hint after 1 s. LevelSevenComplete
 * shows the cutscene object and reports mission completion 6 s later.
 */
using UnityEngine;

public class lv_7 : MonoBehaviour
{
    public GameObject _go_hintbar_00;
    public GameObject _go_hintbar_01;
    public GameObject _cutScene;
    UIController _uiController;

    [Header("HUD INVCTOR")]
    public GameObject _Crouch;
    public GameObject _jump;
    public GameObject _attack;
    public GameObject _defence;
    public GameObject _pickUp;
    public GameObject _RunORWalk;
    public GameObject _stealth;

    void Start()
    {
        // An unassigned HUD field throws here, which ends Start before the UIController lookup,
        // the hint timer and the tree reset.
        ManageHud();
        _uiController = FindObjectOfType<UIController>();
        Invoke("CS7" ,1f);
        playerUtilityStore.SetTotalNoOfTreesYouHave(0);
    }

    void Update()
    {
    }

    public void CS7()
    {
        _go_hintbar_00.SetActive(true);
    }

    public void TreesMoreThanRequired()
    {
        _go_hintbar_01.SetActive(true);
    }

    public void LevelSevenComplete()
    {
        _cutScene.SetActive(true);
        // Six seconds leaves time for the cutscene before the completion screen.
        Invoke("MissionComplete", 6f);
    }

    void MissionComplete()
    {
        _uiController.MissionComplete();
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
