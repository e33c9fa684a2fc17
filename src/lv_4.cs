/*
 * Controls the tree level. Start sets the HUD, turns the hit-box collider off, passes 0 to the
 * stored tree count and opens the first hint bar after one second. HitBoxColliders keeps the
 * collider on for half a second per call, and GoBackToHouseAgain shows the return hint and the win
 * trigger.
 */
using UnityEngine;

public class lv_4 : MonoBehaviour
{
    [Header("Hint bars")]
    public GameObject _go_hintbar_0;
    public GameObject _go_hintBar_1;
    public GameObject _go_WinTrigger,_go_hitboxCollider;
    [Header("HUD INVCTOR")]
    public GameObject _Crouch;
    public GameObject _jump;
    public GameObject _attack;
    public GameObject _defence;
    public GameObject _pickUp;
    public GameObject _RunORWalk;
    public GameObject _stealth;

    private UIController _uiController;
    // Use this for initialization
    void Start()
    {
        ManageHud();
        _go_hitboxCollider.SetActive(false);
        playerUtilityStore.SetTotalNoOfTreesYouHave(0);
        _uiController = FindObjectOfType<UIController>();
        Invoke("hb", 1);
    }
    void hb()
    {
        _go_hintbar_0.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void HitBoxColliders()
    {
        _go_hitboxCollider.SetActive(true);
        // Cancelling first restarts the half-second window on each hit. Rapid calls therefore keep
        // the collider on until 0.5 seconds after the last call, instead of ending at the first
        // scheduled switch-off.
        CancelInvoke("OffCollider");
        Invoke("OffCollider", 0.5f);
    }
    void OffCollider()
    {
        _go_hitboxCollider.SetActive(false);
    }
    public void GoBackToHouseAgain()
    {
        _go_hintBar_1.SetActive(true);
        _go_WinTrigger.SetActive(true);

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
