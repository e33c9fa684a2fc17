/*
 * Runs a talk sequence. The two talk triggers and their characters start hidden, the HUD shows
 * only jump and run/walk, and the first hint opens after one second. Finishing talk one reveals
 * trigger and character one and sends the first companion to the player; talk two does the same
 * for the second set and companion. MakeAPlan sends the third companion, shows the plan hint two
 * seconds later and completes the mission four seconds after that.
 */
using UnityEngine;

public class lv_9_mafia : MonoBehaviour {

    public GameObject _hintbar_0, _companion, _companion_1, _companion_2,_Player,_hintbar_Plan;

    [Header("HUDS THIS LEVEL")]
    public GameObject _attack;
    public GameObject _Stealth;
    public GameObject _Crouch;
    public GameObject _Jump;
    public GameObject _Defence;
    public GameObject _EquiptRight;
    public GameObject _RunWalk;

    [Header("TALK ONE")]
    public GameObject _go_trigger_1;
    public GameObject _go_player_1;
    [Header("TALK TWO")]
    public GameObject _go_trigger_2;
    public GameObject _go_player_2;
    private UIController _uiController;

    void Start()
    {
        // Runs before the UI lookup and the HUD setup, so the talk objects are hidden before
        // anything else in Start.
        starting();
        _uiController = FindObjectOfType<UIController>();
        Invoke("OpenHintBar_1", 1);
        ManageStartingHud();
    }
    void starting()
    {
        _go_trigger_1.SetActive(false);
        _go_player_1.SetActive(false);
        _go_trigger_2.SetActive(false);
        _go_player_2.SetActive(false);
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

        _attack.SetActive(false);
        _Stealth.SetActive(false);
        _Crouch.SetActive(false);
        _Jump.SetActive(true);
        _Defence.SetActive(false);
        _EquiptRight.SetActive(false);
        _RunWalk.SetActive(true);
    }
    void Update () {
		
	}
    public void OpenHintBar_1()
    {
        _hintbar_0.SetActive(true);
    }
    public void AssignDirection()
    {
        // The companion's AI control takes the player's transform as its target, so it heads to
        // wherever the player currently is.
        _companion.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().target = _Player.transform;
    }
    public void AssignDirection_1()
    {
        _companion_1.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().target = _Player.transform;

    }
    public void AssignDirection_2()
    {
        _companion_2.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().target = _Player.transform;
    }
    /// <summary>
    /// Total delay to completion is six seconds: 2 to the plan hint, then 4 more to
    /// MissionComplete.
    /// </summary>
    public void MakeAPlan()
    {
        Invoke("PlanningHintBar", 2);
        AssignDirection_2();
    }
    void PlanningHintBar()
    {
        _hintbar_Plan.SetActive(true);
        Invoke("WinngLevel", 4);
    }
    void WinngLevel()
    {
        _uiController.MissionComplete();
    }

    public void TalkOneFinish()
    {
        _go_trigger_1.SetActive(true);
        _go_player_1.SetActive(true);
        AssignDirection();
    }
    public void TalkTwoFinish()
    {
        _go_trigger_2.SetActive(true);
        _go_player_2.SetActive(true);
        AssignDirection_1();
    }

    public void TalkThreeFinish()
    {

    }
    
    
}
