/// <summary>
/// Calls UIController.SneakAlert when a Player-tagged collider enters this trigger while the static
/// UIController.IsCrouch flag is false. A crouching player passes without an alert.
/// </summary>
public class SneakAlertPelnetix : UnityEngine.MonoBehaviour {
    private UIController _uiController;
    private void Start() {
        _uiController = UnityEngine.Object.FindObjectOfType<UIController>();
    }
    private void Update() {
    }
    private void OnTriggerEnter(UnityEngine.Collider other) {
        if (other.gameObject.tag == "Player" && !UIController.IsCrouch) {
            _uiController.SneakAlert();
        }
    }
}
