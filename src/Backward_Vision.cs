/*
 * Watches a trigger volume on a child of an AI character. An upright player inside it switches the
 * parent AI to its chase state once, while a crouching player only shows the stealth indicator,
 * which hides again when the player leaves. The crouch state is read from the static
 * UIController.IsCrouch flag.
 */
using UnityEngine;
using Invector;

public class Backward_Vision : MonoBehaviour
{

    private v_AIController AIController;
    private UIController _uicontroller;
    /// <summary>
    /// Cleared after the first upright detection, so the chase switch fires at most once for this
    /// component's lifetime.
    /// </summary>
    private bool Check_Player = true;

    // Use this for initialization
    void Start()
    {
        // Needs a parent transform that carries the AI controller.
        AIController = this.transform.parent.GetComponent<v_AIController>();
        _uicontroller = FindObjectOfType<UIController>();
    }

    // Update is called once per frame
    void Update()
{
		
	}
    void FixedUpdate()
    {

    }
    void OnTriggerStay(Collider col)
    {
        if (Check_Player==true && col.gameObject.tag=="Player")
        {
            if (UIController.IsCrouch == false)
            {
                _uicontroller.SneakAlertOff();
                AIController.currentState = v_AIMotor.AIStates.Chase;
                Check_Player = false;

            }
            // Crouched detections leave Check_Player set, so standing up later inside the volume
            // still starts a chase.
            if (UIController.IsCrouch == true)
            {
                _uicontroller._go_CustomStealth.SetActive(true);

            }

        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            _uicontroller._go_CustomStealth.SetActive(false);
        }
    }

}
