/// <summary>
/// Loads the scene named by _SceneName with Application.LoadLevel, _f_time seconds after Start,
/// through an Invoke by name; an empty name only logs.
/// </summary>
public class SceneLinker : UnityEngine.MonoBehaviour {
    public float _f_time;
    public string _SceneName;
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
