/*
 * Sets this level's HUD, shows its hint bar after one second and staggers the appearance of the
 * slave characters. All of them are hidden in Start, then the first five are switched on at
 * different delays. GotFreeDom gives each one a new instance of the "idle 1" animator controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class lv_10 : MonoBehaviour
{

    public GameObject _hintbar_0;
    public GameObject[] Slaves;
    private UIController _uicontroller;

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
        ManageHud();
        _uicontroller = FindObjectOfType<UIController>();
        Invoke("cs_hb_32", 1);
        InStart();
        RandomizeAnimationDistance();

    }
    public void cs_hb_32()
    {
        _hintbar_0.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so GotFreeDom runs on each of those
        // frames.
        if (Input.GetKey(KeyCode.Z))
            GotFreeDom();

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
    void InStart()
    {
        for (int i = 0; i < Slaves.Length; i++)
        {
            Slaves[i].SetActive(false);
        }

    }
    /// <summary>
    /// Delays in seconds: index 2 appears first at 0.3, then indices 0, 1, 3 and 4 at 0.5, 0.7, 1.1
    /// and 1.5. Slaves needs at least five entries, and any beyond index 4 stay hidden.
    /// </summary>
    void RandomizeAnimationDistance()
    {
        Invoke("r1", 0.5f);
        Invoke("r2", 0.7f);
        Invoke("r3", 0.3f);
        Invoke("r4", 1.1f);
        Invoke("r5", 1.5f);
    }
    void r1()
    {
        Slaves[0].SetActive(true);
    }
    void r2()
    {
        Slaves[1].SetActive(true);
    }
    void r3()
    {
        Slaves[2].SetActive(true);
    }
    void r4()
    {
        Slaves[3].SetActive(true);
    }
    void r5()
    {
        Slaves[4].SetActive(true);
    }
    public void GotFreeDom()
    {
        for (int i = 0; i < Slaves.Length; i++)
        {
            Slaves[i].gameObject.GetComponent<Animator>().runtimeAnimatorController = null;
            // Resources.Load finds the asset by its path under a Resources folder, and Instantiate
            // gives each slave its own copy of the controller.
            Slaves[i].gameObject.GetComponent<Animator>().runtimeAnimatorController = Instantiate(Resources.Load("idle 1")) as RuntimeAnimatorController;
        }

    }

}
