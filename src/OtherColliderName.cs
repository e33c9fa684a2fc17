/*
 * Lets a tree be chopped down. Contacts from objects whose grandparent is named "aex" are counted,
 * and when the count reaches ConstantsCustom.NOOF_HIT_TOFALL_TREE the tree falls once. The fall
 * frees the rigidbody and adds one to playerUtilityStore's tree total. When that total crosses 3
 * or 4, it calls into any lv_4 or lv_7 object in the scene.
 */
using UnityEngine;

public class OtherColliderName : MonoBehaviour {

    /// <summary>
    /// Hit count since Start; it is never lowered, so hits add up across separate contacts.
    /// </summary>
    private int hitRecieved;

    private bool _tree_IsFall;
    public GameObject _sfxs;

    private float _f_treeDestroyTime = 5;
    private Rigidbody _rb;
    // Use this for initialization
    void Start () {
        hitRecieved = 0;
        // The Rigidbody is required here and again in TreeFall, which switches it from kinematic
        // to simulated.
        _rb = GetComponent<Rigidbody>();
        Debug.Log(_rb.isKinematic + " : is kinematic");
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// All four contact callbacks share the same checks and counter, so a contact that both enters
    /// and exits counts twice; with a threshold of 4, two such contacts fell the tree.
    /// </summary>
    void OnCollisionExit(Collision other)
    {

        // Each link is checked before the next is read, so objects with fewer than two ancestors
        // are ignored instead of throwing.
        if (other.gameObject != null && other.gameObject.transform.parent != null && other.gameObject.transform.parent.parent != null)
        {
            // Only an object tagged "tree" counts hits; on any other tag this component does
            // nothing.
            if (gameObject.tag == "tree")
            {
                if (other.gameObject.transform.parent.parent.name == "aex")
                {
                    Debug.Log("abbu k abbu gameobject : " + other.gameObject.transform.parent.parent.name);
                    hitRecieved++;
                    if (hitRecieved >= ConstantsCustom.NOOF_HIT_TOFALL_TREE)
                    {
                        TreeFall();
                    }
                }
            }
        }
    }

    void OnCollisionEnter(Collision other)
    {

        if (other.gameObject != null && other.gameObject.transform.parent != null && other.gameObject.transform.parent.parent != null)
        {
            if (gameObject.tag == "tree")
            {
                if (other.gameObject.transform.parent.parent.name == "aex")
                {
                    Debug.Log("abbu k abbu gameobject : " + other.gameObject.transform.parent.parent.name);
                    hitRecieved++;
                    if (hitRecieved >= ConstantsCustom.NOOF_HIT_TOFALL_TREE)
                    {
                        TreeFall();
                    }
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {

        if (other.gameObject != null && other.gameObject.transform.parent != null && other.gameObject.transform.parent.parent != null)
        {
            if (gameObject.tag == "tree")
            {
                if (other.gameObject.transform.parent.parent.name == "aex")
                {
                    Debug.Log("abbu k abbu gameobject : " + other.gameObject.transform.parent.parent.name);
                    hitRecieved++;
                    if (hitRecieved >= ConstantsCustom.NOOF_HIT_TOFALL_TREE)
                    {
                        TreeFall();
                    }
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject != null && other.gameObject.transform.parent != null && other.gameObject.transform.parent.parent != null)
        {
            if (gameObject.tag == "tree")
            {
                if (other.gameObject.transform.parent.parent.name == "aex")
                {
                    Debug.Log("abbu k abbu gameobject : " + other.gameObject.transform.parent.parent.name);
                    hitRecieved++;
                    if (hitRecieved >= ConstantsCustom.NOOF_HIT_TOFALL_TREE)
                    {
                        TreeFall();
                    }
                }
            }
        }
    }

    public void TreeFall()
    {
            // _tree_IsFall makes the fall run once, even though every later hit still meets the
            // threshold.
            if (!_tree_IsFall)
            {
                Debug.Log("tree is falling");
                _rb.isKinematic = false;
                // The push is a velocity change of -1.5 to 1.5 on x and z and none on y, so the
                // tree tips in a random horizontal direction.
                _rb.AddForce(Random.Range(-1.5f, 1.5f), 0, Random.Range(-1.5f, 1.5f), ForceMode.VelocityChange);
                playerUtilityStore.SetTotalNoOfTreesYouHave(playerUtilityStore.GetTotalNoOfTreesYouHave() + 1);
                GetComponent<OtherColliderName>().enabled = false;
                _tree_IsFall = true;

            // Both checks use the running total with >=, so they fire again on every later fall:
            // at a total of 3 only lv_4 is called, at 4 or more both lv_4 and lv_7 are.
            if(playerUtilityStore.GetTotalNoOfTreesYouHave()>=4)
            {
                lv_7 _myLv7 = FindObjectOfType(typeof(lv_7)) as lv_7;
                if(_myLv7!=null)
                {
                    _myLv7.TreesMoreThanRequired();
                }
            }

            if (playerUtilityStore.GetTotalNoOfTreesYouHave() >= 3)
            {
                lv_4 _mylv4 = FindObjectOfType(typeof(lv_4)) as lv_4;
                if (_mylv4 != null)
                {
                    _mylv4.GoBackToHouseAgain();
                }
            }

            Destroy(_sfxs);
            // A MapMarker component must be on this object.
            GetComponent<MapMarker>().enabled = false;
        }
    }
}
