/*
 * Spawns a copy of BloodSplash_Obj at this object's position with no rotation, both when this
 * component is disabled and on demand.
 */
using UnityEngine;

public class BloodSplash : MonoBehaviour
{
    public GameObject BloodSplash_Obj;

    void Start ()
    {
        
    }
	
	void Update ()
    {
        
    }

    void OnDisable()
    {
        // OnDisable also runs when the GameObject is deactivated, so hiding the object leaves a
        // splash behind.
        Instantiate(BloodSplash_Obj, this.gameObject.transform.position, Quaternion.identity);
    }

    public void BloodInstantly()
    {
        Debug.Log("instantiating blood");
        Instantiate(BloodSplash_Obj, this.gameObject.transform.position, Quaternion.identity);
    }

}
