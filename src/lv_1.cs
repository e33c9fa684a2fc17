/*
 * Drives the first level's start and landing. On start it hides the melee camera and character,
 * sets the HUD buttons, hides the friends and shows the objective panel. OnInvectorAfterLanding
 * brings the melee rig in at the given spot, removes the parachute objects, and one second later
 * reveals the first friend with the hint bar. Hint_1_read reopens the same hint bar after three
 * seconds.
 */
using UnityEngine;

public class lv_1 : MonoBehaviour
{
    public GameObject _hintbar_0, _go_deviceHint;

    [Header("PANELS")]
    public GameObject _go_meleeCamera;
    public GameObject _go_meleePerson;
    /// <summary>
    /// Needs at least two entries; only indices 0 and 1 are destroyed.
    /// </summary>
    public GameObject[] _parashuteObjects;
    public GameObject _pnel_objective;

    [Header("FRIENDS")]
    public GameObject _go_Friend_1;
    public GameObject _go_Friend_2;
    public GameObject _go_Friend_3;


    [Header("HUD INVCTOR")]
    public GameObject _Crouch;
    public GameObject _jump;
    public GameObject _attack;
    public GameObject _defence;
    public GameObject _pickUp;
    public GameObject _RunORWalk;
    public GameObject _stealth;
    // Use this for initialization
    void Start()
    {
        InvectorOffOnStart();
        ManageHud();
        TurningOffAllFriends();
        _pnel_objective.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void Hint_1_read()
    {
        // Invoke resolves the method by name, so renaming OpenHintBar_2 stops the delayed call
        // without a compile error.
        Invoke("OpenHintBar_2", 3f);
    }
    public void OpenHintBar_2()
    {
        _hintbar_0.SetActive(true);
    }
    void InvectorOffOnStart()
    {
        _go_meleeCamera.SetActive(false);
        _go_meleePerson.SetActive(false);
    }
    public void OnInvectorAfterLanding(Transform _tran)
    {
        _go_meleeCamera.SetActive(true);
        _go_meleePerson.SetActive(true);
        // The character is moved to the landing transform's position as it is switched on.
        _go_meleePerson.transform.position = _tran.position;
        Destroy(_parashuteObjects[0]);
        Destroy(_parashuteObjects[1]);
        Invoke("OpenFriendOne", 1);
    }
    public void DestroyDeviveMotionHint()
    {
        Destroy(_go_deviceHint);
    }
    void OpenFriendOne()
    {
        _go_Friend_1.SetActive(true);
        _hintbar_0.SetActive(true);
    }

    void ManageHud()
    {
        _Crouch.SetActive(true);
        _jump.SetActive(true);
        _attack.SetActive(false);
        _defence.SetActive(false);
        _pickUp.SetActive(false);
        _RunORWalk.SetActive(true);
        // Attack, defence, pick-up and stealth stay hidden at this level.
        _stealth.SetActive(false);
    }
    void TurningOffAllFriends()
    {
        _go_Friend_1.SetActive(false);
        _go_Friend_2.SetActive(false);
        _go_Friend_3.SetActive(false);
    }

}
