/*
 * Trigger zone that raises the sneak alert when an upright player enters and clears it whenever
 * the player leaves, crouched or not.
 */
using UnityEngine;

public class Stealth_Trigger : MonoBehaviour
{
    public bool isFirstLevel;
    public bool HideText = false;
    private UIController _uicontroller;

    // Use this for initialization
    void Start()
    {
        _uicontroller = FindObjectOfType<UIController>();
    }
    /// <summary>
    /// Only entry is checked, so a player who crouches in and stands up inside the zone gets no
    /// alert.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (UIController.IsCrouch == false)
            {
                _uicontroller.SneakAlert();

            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            _uicontroller.SneakAlertOff();

        }
    }

}
