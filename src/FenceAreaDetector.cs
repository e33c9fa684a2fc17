using UnityEngine;

public class FenceAreaDetector : MonoBehaviour
{
    private BriefcaseDectector _brefcase;
    // Use this for initialization
	void Start ()
    {
        // Takes the first BriefcaseDectector found; one must exist in the scene.
        _brefcase = FindObjectOfType<BriefcaseDectector>();
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnTriggerEnter(Collider other)
    {
        // Matches on object name, so the briefcase's detector must keep that exact name.
        if (other.gameObject.name == "briefcaseDetect")
        {
            _brefcase.BreafCaseFunctionality();
        }

    }
}
