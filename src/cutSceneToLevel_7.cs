/// <summary>
/// Half a second after Start (unless the object is named skipBtn), or whenever openLvSeven is
/// called, shows the _imgBG screen and loads level_7 asynchronously. Update then copies the load's
/// progress into the percent text and the bar's fill (0.55 gives "55%"). The coroutine's first step
/// sets async within that same call.
/// </summary>
public class cutSceneToLevel_7 : UnityEngine.MonoBehaviour {
    public UnityEngine.UI.Text AsyncProgress;
    public UnityEngine.UI.Image AsyncImage;
    public UnityEngine.GameObject _imgBG;
    private UnityEngine.AsyncOperation async;
    private bool bartrue;
    private void Start() {
        if (base.gameObject.name != "skipBtn") {
            base.Invoke("openLvSeven", 0.5f);
        }
    }
    private void Update() {
        if (bartrue) {
            AsyncProgress.text = (int)(async.progress * 100f) + "%";
            AsyncImage.fillAmount = async.progress;
        }
    }
    public void openLvSeven() {
        bartrue = true;
        _imgBG.SetActive(true);
        base.StartCoroutine("LoadScene", "level_7");
    }
    private System.Collections.IEnumerator LoadScene(string Level) {
        async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(Level, UnityEngine.SceneManagement.LoadSceneMode.Single);
        yield return null;
    }
}
