/*
 * Only an object named "p2" uses this by itself: 1.5 seconds after Start it shows a loading
 * background and loads level_1 asynchronously, while Update mirrors the load progress on a text
 * and a fill image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class CutSceneToLevel_1 : MonoBehaviour {

    public Text AsyncProgress;
    public Image AsyncImage;
    private AsyncOperation async;
    public GameObject _imgBG;
    private bool bartrue;
    // Use this for initialization
    void Start () {
        if (gameObject.name == "p2")
        {
            Invoke("Camera_p2", 1.5f);
        }

    }

    void Update()
    {
        if (bartrue)
        {

            AsyncProgress.text = (int)(async.progress * 100)   + "%";
            AsyncImage.fillAmount = async.progress;
        }
    }


    public void Camera_p2()
    {
        bartrue = true;
        _imgBG.SetActive(true);
        // StartCoroutine runs LoadScene up to its first yield at once, so async is assigned before
        // the next Update reads it under bartrue.
        StartCoroutine("LoadScene", "level_1");
    }

    IEnumerator LoadScene(string Level)
    {
        async = SceneManager.LoadSceneAsync(Level, LoadSceneMode.Single);

     
        yield return null;
    }
}
