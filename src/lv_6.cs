/*
 * Sets this level's HUD, with crouch, jump, attack, defence and run/walk shown, and opens the hint
 * bar one second after start.
 */
using UnityEngine;

public class lv_6 : MonoBehaviour
{

    public GameObject _hintbar_0;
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
        Invoke("HintBar", 1);
        ManageHud();
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Public, so other objects can also open the hint directly, apart from the delayed call in
    /// Start.
    /// </summary>
    public void HintBar()
    {
        _hintbar_0.SetActive(true);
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
