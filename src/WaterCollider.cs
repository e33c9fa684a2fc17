/// <summary>
/// Two seconds after the Player-tagged object touches this water, by trigger or by collision, fails
/// the mission, but only when LevelManager reports level 1. The name of every object that touches
/// is logged.
/// </summary>
public class WaterCollider : UnityEngine.MonoBehaviour {
    private LevelManager _levelManager;
    private UIController _uicontroller;
    private void Start() {
        _levelManager = UnityEngine.Object.FindObjectOfType<LevelManager>();
        _uicontroller = UnityEngine.Object.FindObjectOfType<UIController>();
    }
    private void Update() {
    }
    private void OnTriggerEnter(UnityEngine.Collider other) {
        OnDrowningFunctionality(other.gameObject);
    }
    private void OnCollisionEnter(UnityEngine.Collision other) {
        OnDrowningFunctionality(other.gameObject);
    }
    private void MissuinFAil() {
        _uicontroller.MissionFail();
    }
    private void OnDrowningFunctionality(UnityEngine.GameObject other) {
        UnityEngine.Debug.Log(other.gameObject.name);
        if (other.gameObject.tag == "Player" && _levelManager._i_LevelNo == 1) {
            // Each contact schedules its own call, so two touches within two seconds call
            // MissionFail twice.
            base.Invoke("MissuinFAil", 2f);
        }
    }
}
