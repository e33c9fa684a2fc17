/*
 * Sets the HUD for this mafia level and opens the first hint bar after one second. AssignDirection
 * points the companion's AI character control at the player. Three seconds later it shows the cut
 * scene together with the second hint bar.
 */
using UnityEngine;

public class lv_5_mafia : MonoBehaviour {

    public GameObject _hintbar_0, _hintbar_1, _companion,_Player,_CutScene;

    [Header("HUDS THIS LEVEL")]
    public GameObject _attack;
    public GameObject _Fire;
    public GameObject _Stealth;
    public GameObject _Crouch;
    public GameObject _Jump;
    public GameObject _Defence;
    public GameObject _EquiptRight;
    public GameObject _RunWalk;

    // Use this for initialization
    void Start()
    {
        Invoke("OpenHintBar_1", 1);
        ManageStartingHud();
    }

    /// <summary>
    /// Everything, fire included, is cleared before the level's set is enabled. Fire is not
    /// re-enabled, so it stays hidden along with stealth, defence and equip-right.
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

    // Update is called once per frame
    void Update () {
		
	}
    public void OpenHintBar_1()
    {
        _hintbar_0.SetActive(true);
    }
    public void AssignDirection()
    {
        // The companion must carry AICharacterControl from the standard third-person assets; its
        // target becomes the player's transform.
        _companion.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().target = _Player.transform;
        Invoke("OpenCutScene", 3f);
    }
    public void OpenCutScene()
    {
        _CutScene.SetActive(true);
        _hintbar_1.SetActive(true);
    }
}
