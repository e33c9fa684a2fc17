using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// In level 10 the player entering the trigger loads level_11; in any other scene it ends the
/// season instead.
/// </summary>
public class Level_10_FinishManager : MonoBehaviour {

    private LevelManager _levelManager;
    private Level_11_CanvasManager _level_11_canvasManager;
    // Use this for initialization
    void Start () {
        _levelManager = FindObjectOfType<LevelManager>();
        _level_11_canvasManager = FindObjectOfType<Level_11_CanvasManager>();

    }

    // Update is called once per frame
    void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (_levelManager != null && _levelManager._i_LevelNo == 10)
        {
            if (col.gameObject.tag == "Player")
            {
                SceneManager.LoadScene("level_11");
            }
        }
        else if (col.gameObject.tag == "Player")
        {
            // Outside level 10, or with no LevelManager, the player entering ends the season;
            // Level_11_CanvasManager must exist.
            _level_11_canvasManager.MissionComplete();
            Debug.Log("Season finish");

        }
    }
}
