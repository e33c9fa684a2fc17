/*
 * Triggers scripted effects when its object is destroyed, for example while the A key is held.
 * OnDestroy first switches on ObjectsToActivate and switches off ObjectsToDeactivate. It then
 * applies one outcome chosen by flags: a delayed mission complete or fail on the UIController, or
 * a health change on the player's CustomMeleePlayer.
 */
using UnityEngine;

public class LearningDestroyFunctionality : MonoBehaviour
{
    //============================
    //	    OBJECTS
    //============================


   
    public GameObject[] ObjectsToActivate;
	public GameObject[] ObjectsToDeactivate;
    public GameObject _player;
    private UIController _uiController;
    

    public bool ToDestroy;
    public bool WinTrigger;
    public bool LoseTrigger;
    public bool fade;

    public bool HealthIncreament;
    public bool HealthDecreament;
    
    public float _f_healthAmount;
    public float _f_DelayMissionCojmplete;
    // Use this for initialization
    void Start ()
    {
        _uiController = FindObjectOfType(typeof(UIController)) as UIController;
    }
	
	// Update is called once per frame
	void Update ()
    {
	    if(Input.GetKey(KeyCode.A))
        {
            Destroy(gameObject);
        }
	}

    void OnDestroy()
    {
        print("Script was destroyed");
        Debug.Log("this game object destoring");

        ObjectActivatorDeactivator();
      
        BoolChecking();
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
        // Deactivation runs after activation, so an object listed in both arrays ends inactive.
        for (int i = 0; i < ObjectsToDeactivate.Length; i++)
        {
            ObjectsToDeactivate[i].SetActive(false);
        }
    }

    public void BoolChecking()
    {
        // Flags are checked in the order win, lose, health up, health down, and only the first one
        // set takes effect; with WinTrigger and HealthIncreament both set, no health is added.
        if (WinTrigger)
        {
            // Scheduled on the UIController, since this component's own Invokes die with it.
            _uiController.Invoke(fade ? "FadeMissionComplete" : "MissionComplete", _f_DelayMissionCojmplete);
        }
        else if (LoseTrigger)
        {
            _uiController.Invoke("MissionFail", _f_DelayMissionCojmplete);
        }
        else if (HealthIncreament)
        {
            // _player must carry a CustomMeleePlayer component.
            _player.GetComponent<CustomMeleePlayer>().IncreaseCustomHealth(_f_healthAmount);
        }
        else if (HealthDecreament)
        {
            _player.GetComponent<CustomMeleePlayer>().DecreaseCustomHealth(_f_healthAmount);
        }
    }

    public void MissionComplete()
    {
        // With fade, the fade starts now and the mission-complete screen follows FADE_TIME seconds
        // later through FadeMissionComplete; without it the screen opens at once.
        if (fade)
        {
            _uiController.FadeFunFun();
            Invoke("FadeMissionComplete",ConstantsCustom.FADE_TIME);
        }
        else
        {
            _uiController.MissionComplete();
        }
    }

    private void FadeMissionComplete()
    {
        _uiController.MissionComplete();
    }

    public void MissuinFail()
    {
        _uiController.MissionFail();
    }
}
