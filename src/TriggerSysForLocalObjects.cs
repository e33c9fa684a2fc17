/*
 * When an object with the configured tag enters the trigger, this toggles the listed objects, runs
 * level actions chosen by this object's name, schedules a mission win or loss on the UIController
 * after a delay, and can destroy itself.
 */
using UnityEngine.UI;
using UnityEngine;

public class TriggerSysForLocalObjects : MonoBehaviour
{
    public GameObject[] ObjectsToActivate;
    public GameObject[] ObjectsToDeactivate;
    public string Tag;
	private UIController _uiController;
    public bool ToDestroy;
    public bool WinTrigger;
    public bool LoseTrigger;
    /// <summary>
    /// Delay in seconds, used for both the win call and the lose call.
    /// </summary>
    public float _f_DelayMissionCojmplete;

	void Start ()
	{
        _uiController = FindObjectOfType<UIController>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void MissionComplete()
	{
		_uiController.MissionComplete();
	}
    public void MissuinFail()
    {
        _uiController.MissionFail();
    }

    public void ObjectActivatorDeactivator()
    {
        if (ObjectsToActivate != null || ObjectsToDeactivate != null)
        {
            for (int i = 0; i < ObjectsToActivate.Length; i++)
            {
                ObjectsToActivate[i].SetActive(true);
            }
        }
        for (int i = 0; i < ObjectsToDeactivate.Length; i++)
        {
            ObjectsToDeactivate[i].SetActive(false);
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == Tag)
        {
            ObjectActivatorDeactivator();
            RunTheseFunctions();
            // WinTrigger takes precedence, and LoseTrigger is checked only when WinTrigger is
            // false.
            if (WinTrigger)
            {
                // Invoke finds the method by name, so UIController must keep methods named
                // MissionComplete and MissionFail.
                _uiController.Invoke("MissionComplete", _f_DelayMissionCojmplete);
            }
            else if (LoseTrigger)
            {
                _uiController.Invoke("MissionFail", _f_DelayMissionCojmplete);
            }
            if (ToDestroy)
            {
                // The Invokes run on the UIController, so destroying this object does not cancel
                // them.
                Destroy(this.gameObject);
            }
        }
    }

    public void RunTheseFunctions()
    {
        // Only an object named exactly wearHouseGate opens the first-level gate.
        if (this.gameObject.name == "wearHouseGate")
        {
            Lv_1_OpenFirstGate();
        }
    }
    public void Lv_1_OpenFirstGate()
    {
        Debug.Log("Opening first gate");
        FindObjectOfType<lv_1_jungle>().OpenWearHouseGate();
    }
}
