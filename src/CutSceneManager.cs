/*
 * Applies a fixed set of scene toggles: every object in ObjectsToActivate is switched on, then
 * every object in ObjectsToDeactivate is switched off, so an object listed in both arrays ends
 * inactive. Start does this by itself in levels 1, 4 and 7 unless the host object is named
 * "Camera". CAmera_cs_1_p1 does it on demand and then destroys its own object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CutSceneManager : MonoBehaviour {

	public GameObject[] ObjectsToActivate;
	public GameObject[] ObjectsToDeactivate;
    private LevelManager _levelManager;

    public int levelNo;
	// Use this for initialization
	void Start () 
	{
        _levelManager = FindObjectOfType(typeof(LevelManager)) as LevelManager;

        if(gameObject.name!="Camera")
        {
            if (_levelManager._i_LevelNo == 1 || _levelManager._i_LevelNo == 4 || _levelManager._i_LevelNo == 7)
            {
                ObjectToActivateAndDeactivate();
            }

        }
	}

	public void ObjectToActivateAndDeactivate()
	{
		for (int i =0;i<ObjectsToActivate.Length;i++)
		{
			ObjectsToActivate[i].SetActive(true);
		}

		for (int i =0;i<ObjectsToDeactivate.Length;i++)
		{
			ObjectsToDeactivate[i].SetActive(false);
		}



	}

    public void CAmera_cs_1_p1()
    {
        for (int i = 0; i < ObjectsToActivate.Length; i++)
        {
            ObjectsToActivate[i].SetActive(true);
        }

        for (int i = 0; i < ObjectsToDeactivate.Length; i++)
        {
            ObjectsToDeactivate[i].SetActive(false);
        }

        Destroy(gameObject);
    }

}
