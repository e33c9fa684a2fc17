/*
 * Shows the first hint bar one second after the scene starts, through a delayed call made by
 * method name.
 */
using UnityEngine;

public class Lv_1_cs : MonoBehaviour
{

    public GameObject _hintBar_0;
    void Start()
    {
        Invoke("OpenHintBar_0", 1);
    }
    public void OpenHintBar_0()
    {
        _hintBar_0.SetActive(true);
    }
}
