/// <summary>
/// Types story into _t_txt one character every 0.07 seconds, then shows _nextPanel and hides its
/// own object. Start sets timeScale to 1 first, because WaitForSeconds runs on scaled time and
/// would never finish at a timeScale of zero.
/// </summary>
public class AutoType : UnityEngine.MonoBehaviour {
    public UnityEngine.UI.Text _t_txt;
    public string story;
    public UnityEngine.GameObject _nextPanel;
    private LevelManager _levelManager;
    private void Start() {
        UnityEngine.Time.timeScale = 1f;
        UnityEngine.Debug.Log(UnityEngine.Time.timeScale + " time ");
        _t_txt.text = string.Empty;
        base.StartCoroutine("PlayText");
    }
    private System.Collections.IEnumerator PlayText() {
        int index = 0;
        while (index < story.Length) {
            _t_txt.text += story[index];
            // A 20-character story takes about 1.4 seconds before the panel switch.
            yield return new UnityEngine.WaitForSeconds(0.07f);
            index++;
        }
        OpeningNextPanel();
    }
    public void OpeningNextPanel() {
        _nextPanel.SetActive(true);
        base.gameObject.SetActive(false);
    }
}
