/*
 * Runs a parachute landing when this collider first touches a named object. Trigger and collision
 * contacts share one handler. "Terrain" plays the landing animation and hides the parachute model.
 * Three seconds later it fades the UI, and after ConstantsCustom.FADE_TIME more it destroys the
 * parachute camera and passes the parent transform to lv_1. "WaterCollider" fails the mission
 * instead.
 */
using UnityEngine;

public class BaseDetector : MonoBehaviour {

    Animator _animator;
    lv_1 _levelOneScript;
    UIController _uicontroller;
    /// <summary>
    /// Set by the first Terrain or WaterCollider contact, so later contacts do not repeat the
    /// landing or the failure.
    /// </summary>
    bool _b_IsLanded;

    public GameObject _go_ParashuteFBX;

    public GameObject _parashuteCamera;
    
    void Start () {
        _animator = GetComponentInParent<Animator>();
        _levelOneScript = FindObjectOfType<lv_1>();
        _uicontroller = FindObjectOfType<UIController>();
        _uicontroller.HintBarPanel_Activating();
    }
	
	void Update () {
	
	}

    private void OnTriggerEnter(Collider other)
    {
        OnLandingFunctionality(other.gameObject);
        
    }

    void OnCollisionEnter(Collision other)
    {
        OnLandingFunctionality(other.gameObject);
    }

    void OnLandingFunctionality(GameObject other)
    {
        Debug.Log(other.gameObject.name);
        if (other.gameObject.name == "Terrain")
        {
            if(!_b_IsLanded)
            {
                _animator.SetTrigger("LAnding");
                _go_ParashuteFBX.SetActive(false);
                // Invoke finds the method by its string name, so this text must match the method
                // name exactly.
                Invoke("EffectsAfterLAnding", 3f);
            }

            _b_IsLanded = true;
        }
        else if (other.gameObject.name == "WaterCollider")
        {
            if(!_b_IsLanded)
            {
                _uicontroller.MissionFail();
                _b_IsLanded = true;
            }
        }
        
}

    private void EffectsAfterLAnding()
    {
        _uicontroller.FadeFunFun();
        Invoke("OpenMele", ConstantsCustom.FADE_TIME);
    }

    private void OpenMele()
    {
        Destroy(_parashuteCamera);
        _levelOneScript.OnInvectorAfterLanding(transform.parent);
        _uicontroller.HintBarPanel_DeActivating();
    }

}
