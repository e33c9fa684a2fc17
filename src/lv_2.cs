/*
 * Sets up the wolf level. The first hint bar opens after one second, the second one starts hidden,
 * and the HUD hides pick-up and stealth. CountingKilledAnimal is called once per kill and shows
 * the pick-up button on the second kill.
 */
using UnityEngine;

public class lv_2 : MonoBehaviour
{
    [Header("Hint bars")]
    public GameObject _go_hintbar_0;
    public GameObject _go_hintbar_1;

    public GameObject[] Friends_getInCar;
    [Header("HUD INVCTOR")]
    public GameObject _Crouch;
    public GameObject _jump;
    public GameObject _attack;
    public GameObject _defence;
    public GameObject _pickUp;
    public GameObject _RunORWalk;
    public GameObject _stealth;
    /// <summary>
    /// Kill count; it starts at zero and only grows.
    /// </summary>
    private int killedWolf;

    // Use this for initialization
    void Start()
    {
        Invoke("hb", 1);
        _go_hintbar_1.SetActive(false);
        ManageHud();
    }
    void hb()
    {
        _go_hintbar_0.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {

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
    public void CountingKilledAnimal()
    {
        killedWolf++;
        Debug.Log("Counting hori hai bhae");
        // Uses equality, so the pick-up button is switched on exactly when the count reaches 2,
        // and later kills don't touch it.
        if (killedWolf == 2)
        {
            _pickUp.SetActive(true);
        }

    }
}
