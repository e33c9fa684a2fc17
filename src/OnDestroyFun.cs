/// <summary>
/// When a Player-tagged collider enters this trigger, shows _pickUp if it is assigned and then
/// _radio. _radio has no null check, so it must be set.
/// </summary>
public class OnDestroyFun : UnityEngine.MonoBehaviour {
    public int Value;
    private lv_2 _level_2;
    public UnityEngine.GameObject _radio;
    public UnityEngine.GameObject _pickUp;
    private void Start() {
        _level_2 = UnityEngine.Object.FindObjectOfType<lv_2>();
    }
    private void Update() {
    }
    public void OpenPickUpButton() {
        if (_pickUp != null) {
            _pickUp.SetActive(true);
        }
    }
    private void OnTriggerEnter(UnityEngine.Collider other) {
        if (other.gameObject.tag == "Player") {
            OpenPickUpButton();
            _radio.SetActive(true);
        }
    }
}
