/*
 * Runs the third level's countdown. StartDecreaseTimmer shows the clock and starts a coroutine
 * that drops the remaining seconds by one each second and updates the text and radial fill. The
 * coroutine calls the UI's mission-failed handler at zero. OpenLOcpicPanel shows the lock-pick
 * panel, stops the countdown and destroys the clock, so it has to run before time runs out to
 * avoid the failure.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class lv_3 : MonoBehaviour
{
    public GameObject _go_hintbar_0;
    /// <summary>
    /// Remaining seconds, set in the Inspector; the fill divides it by 100, so the gauge reads full
    /// only when the start value is 100.
    /// </summary>
    public float _f_Timmer;
    public Text _tXt_timmer;
    public Image _img_timer;
    public GameObject _go_WholeClock;
    private UIController _uiController;
    public GameObject _panelLOcPic;
    public GameObject _bijliEffects,_hintBar;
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
        _uiController = FindObjectOfType<UIController>();
        Invoke("hb", 1);
        ManageHud();
        _panelLOcPic.SetActive(false);
    }
    void hb()
    {
        _go_hintbar_0.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
    }
    public void StartDecreaseTimmer()
    {
        _tXt_timmer.gameObject.SetActive(true);
        _img_timer.gameObject.SetActive(true);
        // Started by name so that StopCoroutine("DecreaseTimer") in OpenLOcpicPanel can stop it;
        // both strings must match.
        StartCoroutine("DecreaseTimer");
    }
    IEnumerator DecreaseTimer()
    {
        while (_f_Timmer > 0)
        {
            yield return new WaitForSeconds(1);
            _f_Timmer -= 1;
            // The "00" format pads to two digits, so 7 shows as "07".
            _tXt_timmer.text = _f_Timmer.ToString("00");
            // Example: 45 seconds left gives a fillAmount of 0.45.
            _img_timer.fillAmount = _f_Timmer / 100;
            // The loop ends at zero, so MissionFail is called once.
            if (_f_Timmer <= 0)
            {
                _uiController.MissionFail();
            }
        }
        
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
    public void OpenLOcpicPanel()
    {
        _panelLOcPic.SetActive(true);
        StopCoroutine("DecreaseTimer");
        // Destroy on the Text removes only that component, not its GameObject.
        Destroy(_tXt_timmer);
        Destroy(_go_WholeClock);
    }
    public void Level_3_jungleLocPicEffects()
    {
        _bijliEffects.SetActive(true);
        _hintBar.SetActive(true);
    }
}
