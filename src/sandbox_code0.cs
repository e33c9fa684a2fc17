/// <summary>
/// Shows a progress bar while level_7 loads in the background, unless this component sits on the
/// object named skipBtn.
/// </summary>
public class cutSceneToLevel_7 : UnityEngine.MonoBehaviour {
    public UnityEngine.UI.Text AsyncProgress;
    public UnityEngine.UI.Image AsyncImage;
    public UnityEngine.GameObject _imgBG;
    private UnityEngine.AsyncOperation @async;
    private bool bartrue;
    public cutSceneToLevel_7() {
    }
    /// <summary>
    /// On skipBtn the load is left to whatever calls openLvSeven, so only the automatic half-second
    /// start is skipped.
    /// </summary>
    private void Start() {
        if (base.gameObject.name != "skipBtn") {
            base.Invoke("openLvSeven", 0.5f);
        }
    }
    private void Update() {
        if (bartrue) {
            // LoadSceneAsync progress runs from 0 to 1, so 0.45 shows as 45%; the cast truncates
            // rather than rounds.
            AsyncProgress.text = (int)(@async.progress * 100f) + "%";
            AsyncImage.fillAmount = @async.progress;
        }
    }
    public void openLvSeven() {
        bartrue = true;
        _imgBG.SetActive(true);
        base.StartCoroutine("LoadScene", "level_7");
    }
    private System.Collections.IEnumerator LoadScene(string Level) {
        @async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(Level, UnityEngine.SceneManagement.LoadSceneMode.Single);
        yield return null;
    }
}
/// <summary>
/// Loads _SceneName after _f_time seconds; an empty name only logs a message and loads nothing.
/// </summary>
public class SceneLinker : UnityEngine.MonoBehaviour {
    public float _f_time;
    public string _SceneName;
    public SceneLinker() {
    }
    private void Start() {
        base.Invoke("SceneName", _f_time);
    }
    private void Update() {
    }
    public void SceneName() {
        if (!string.IsNullOrEmpty(_SceneName)) {
            UnityEngine.Application.LoadLevel(_SceneName);
            UnityEngine.Debug.Log("Loading scene : " + _SceneName);
        } else {
            UnityEngine.Debug.Log("Enter The Scene name");
        }
    }
}
/// <summary>
/// Counts defused machines and opens both gates once three are done and the player enters this
/// object's trigger.
/// </summary>
public class lv_7Designer : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject _go_particle;
    public UnityEngine.GameObject _go_gate;
    public UnityEngine.GameObject _go_gate2;
    private UnityEngine.Animator _animator_gate;
    private UnityEngine.Animator _animator_gate2;
    private UIController _uiController;
    private bool _b_gateOpen;
    [UnityEngine.HideInInspector]
    public int _i_noOfMachinesDiffused;
    public int _i_NoOfMAchines;
    public lv_7Designer() {
    }
    private void Start() {
        _go_particle.SetActive(false);
        // The trigger stays off until three machines are defused, so walking in earlier cannot
        // open the gates.
        base.gameObject.GetComponent<UnityEngine.BoxCollider>().enabled = false;
        _animator_gate = _go_gate.GetComponent<UnityEngine.Animator>();
        _animator_gate2 = _go_gate2.GetComponent<UnityEngine.Animator>();
        _i_noOfMachinesDiffused = 0;
        _uiController = UnityEngine.Object.FindObjectOfType<UIController>();
        _b_gateOpen = false;
    }
    private void Update() {
    }
    private void OpeningGate() {
        _animator_gate.SetBool("openGate", true);
        _animator_gate2.SetBool("openGate", true);
        _go_particle.SetActive(false);
    }
    private void OnTriggerEnter(UnityEngine.Collider other) {
        // Only objects on physics layer 11 open the gates.
        if (other.gameObject.layer == 11) {
            OpeningGate();
        }
    }
    public void AddDiffusedMachines() {
        _i_noOfMachinesDiffused++;
        UnityEngine.Debug.Log("Running adding diffuse machines : " + _i_noOfMachinesDiffused);
        // Every call at or past the target schedules another MissionComplete two seconds later, so
        // extra calls repeat it.
        if (_i_noOfMachinesDiffused >= _i_NoOfMAchines) {
            base.Invoke("LateMissioNComplete", 2f);
        }
        // The _b_gateOpen flag keeps the collider and particles from being switched on again by
        // later calls.
        if (_i_noOfMachinesDiffused >= 3 && !_b_gateOpen) {
            base.gameObject.GetComponent<UnityEngine.BoxCollider>().enabled = true;
            _go_particle.SetActive(true);
            _b_gateOpen = true;
        }
    }
    public void LateMissioNComplete() {
        _uiController.MissionComplete();
    }
}
