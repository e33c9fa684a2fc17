/*
 * Scripts the jungle level. It sets the HUD, shows a hint after one second, and offers actions
 * that other scripts call: pointing the companion at the player, opening the warehouse gate
 * animation, showing or removing the drag panel, and fading the screen before enabling the
 * opposing enemies.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
public class lv_1_jungle : MonoBehaviour
{

    public GameObject _hintbar_0;

    public GameObject _companion;
    public GameObject _companion_1;

    public GameObject _Player;

    public GameObject _wearHouseGate;

    public GameObject _draggHerePanel;

    public GameObject[] _opositeMafia;

    [Header("HUDS THIS LEVEL")]
    public GameObject _attack;
    public GameObject _Stealth;
    public GameObject _Crouch;
    public GameObject _Jump;
    public GameObject _Defence;
    public GameObject _EquiptRight;
    public GameObject _RunWalk;

    private UIController _uiComtroller;
    // Use this for initialization
    void Start()
    {
        _uiComtroller = FindObjectOfType<UIController>();
        ManageStartingHud();
        Invoke("OpenHintBar_1", 1);
    }
    public void ManageStartingHud()
    {
        // Hides the UIController's custom stealth control, while the level's own stealth button is
        // shown below.
        _uiComtroller._go_CustomStealth.SetActive(false);
        _attack.SetActive(true);
        _Stealth.SetActive(true);
        _Crouch.SetActive(true);
        _Jump.SetActive(true);
        _Defence.SetActive(true);
        _EquiptRight.SetActive(true);
        _RunWalk.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void OpenHintBar_1()
    {
        _hintbar_0.SetActive(true);
    }
    public void AssignDirection()
    {
        // Only _companion gets a new target, and _companion_1 is left unchanged.
        _companion.GetComponent<AICharacterControl>().target = _Player.transform;
    }

    public void OpenWearHouseGate()
    {
        // This parameter name must match the gate Animator's bool exactly, spelling included.
        _wearHouseGate.GetComponent<Animator>().SetBool("openWearHouseGatw", true);
    }

    public void DestroyGraggPanel()
    {
        Destroy(_draggHerePanel);
    }
    public void openDraggHint()
    {
        _draggHerePanel.SetActive(true);
    }

    public void ActivateOppositeMafia()
    {
        _uiComtroller.FadeFunFun();
        // Waiting ConstantsCustom.FADE_TIME lets the fade play before the enemies appear.
        Invoke("ActivationEnemy", ConstantsCustom.FADE_TIME);

    }
    void ActivationEnemy()
    {
        for (int i = 0; i < _opositeMafia.Length; i++)
        {
            _opositeMafia[i].SetActive(true);
        }
    }
}
