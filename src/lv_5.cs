/*
 * Sets up the dancing-enemies level. Three enemies are hidden, then shown one by one at 0.5, 1.8
 * and 2.5 seconds. The HUD is set and the first hint opens after one second.
 * GoBackAndComeUpWithStratigy shows the go-back hint eight seconds after it is called.
 */
using UnityEngine;

public class lv_5 : MonoBehaviour
{
    public GameObject _hintBarPanel_0, _hintBarGoBack;
    [Header("HUD INVCTOR")]
    public GameObject _Crouch;
    public GameObject _jump;
    public GameObject _attack;
    public GameObject _defence;
    public GameObject _pickUp;
    public GameObject _RunORWalk;
    public GameObject _stealth;
    /// <summary>
    /// Needs at least three entries; only indices 0 to 2 are toggled.
    /// </summary>
    public GameObject[] _go_Dancing_EnemiesOnStart;
    // Use this for initialization
    void Start()
    {
        Enable_EnemiesOnActivate();
        ManageHud();
        Invoke("hitnBAr", 1);
    }
    void hitnBAr()
    {
        _hintBarPanel_0.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void Enable_EnemiesOnActivate()
    {
        // .gameObject on a GameObject returns the same object.
        _go_Dancing_EnemiesOnStart[0].gameObject.SetActive(false);
        _go_Dancing_EnemiesOnStart[1].gameObject.SetActive(false);
        _go_Dancing_EnemiesOnStart[2].gameObject.SetActive(false);
        Invoke("Enemy_1", 0.5f);
        Invoke("Enemy_2", 1.8f);
        Invoke("Enemy_3", 2.5f);
    }
    void Enemy_1()
    {
        _go_Dancing_EnemiesOnStart[0].gameObject.SetActive(true);
    }
    void Enemy_2()
    {
        _go_Dancing_EnemiesOnStart[1].gameObject.SetActive(true);
    }
    void Enemy_3()
    {
        _go_Dancing_EnemiesOnStart[2].gameObject.SetActive(true);
    }

    public void GoBackAndComeUpWithStratigy()
    {
        // Each call schedules its own run instead of restarting a pending one, and activating an
        // already-shown panel has no further effect.
        Invoke("GoBackAndCome",8f);
    }
    void GoBackAndCome()
    {
        _hintBarGoBack.SetActive(true);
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
