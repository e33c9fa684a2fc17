/*
 * Sets up a mafia level. It configures the HUD, makes every listed enemy's AI non-aggressive and
 * opens the first hint bar after one second. UnhidingOrignalPlayers turns aggression back on for
 * the same enemies, and DesrtoyCutScene removes the cut-scene object.
 */
using UnityEngine;
using Invector;

public class lv_3_mafia : MonoBehaviour
{
    public GameObject _hintBar_0;
    

    public GameObject _cutScene,_hitBar_7,_peter, _companion;
    /// <summary>
    /// Each entry must carry a v_AIController; otherwise GetComponent returns null and the loops
    /// throw.
    /// </summary>
    public GameObject[] enemies;
    public GameObject _talkingManager;

    [Header("HUDS THIS LEVEL")]
    public GameObject _Crouch;
    public GameObject _Jump;
    public GameObject _attack;
    public GameObject _Stealth;
    public GameObject _Defence;
    public GameObject _EquiptRight;
    public GameObject _RunWalk;
    private vThirdPersonMotor _v3Meele_thirdPersonMotor;
    void Start()
    {
        _v3Meele_thirdPersonMotor = FindObjectOfType<vThirdPersonMotor>();
        ManageStartingHud();
        hidingorignalplayers();
        Invoke("OpenHintBar_0", 1);
    }
    /// <summary>
    /// Shows the hint bar only while the talking-manager object is active in the hierarchy, which
    /// requires its parents to be active too.
    /// </summary>
    void tellingHimOk()
    {
        if (_talkingManager.activeInHierarchy)
            _hitBar_7.SetActive(true);
    }
    void hidingorignalplayers()
    {
        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i].GetComponent<v_AIController>().agressive = false;
        }
    }
    public void UnhidingOrignalPlayers()
    {
        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i].GetComponent<v_AIController>().agressive = true;
        }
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
    public void DesrtoyCutScene()
    {
        Destroy(_cutScene);
    }
}
