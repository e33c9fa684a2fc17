/// <summary>
/// Steers a Rigidbody each frame from device tilt and the arrow keys. Tilt along x is applied
/// twice. ParashuteBehaviour adds an x force, then Update adds a force with equal x and z parts.
/// Each arrow key adds a fixed push of 120 along x or z.
/// </summary>
public class ParashuteManager : UnityEngine.MonoBehaviour {
    private UnityEngine.Rigidbody _rb;
    public UnityEngine.UI.Text _t_speed;
    private float RotateSpeed = 60f;
    private void Start() {
        _rb = base.GetComponent<UnityEngine.Rigidbody>();
    }
    private void Update() {
        ParashuteBehaviour();
        // At acceleration.x 0.5, ParashuteBehaviour adds 30 on x and this line adds (30, 0, 30).
        // That gives 60 on x and 30 on z each frame.
        _rb.AddForce(UnityEngine.Input.acceleration.x * RotateSpeed, 0f, UnityEngine.Input.acceleration.x * RotateSpeed);
    }
    private void ParashuteBehaviour() {
        if (UnityEngine.Input.acceleration.x > 0f) {
            _rb.AddForce(UnityEngine.Input.acceleration.x * RotateSpeed, 0f, 0f);
        } else if (UnityEngine.Input.acceleration.x < 0f) {
            _rb.AddForce(UnityEngine.Input.acceleration.x * RotateSpeed, 0f, 0f);
        } else {
            _rb.AddForce(UnityEngine.Input.acceleration.x * RotateSpeed, 0f, 0f);
        }
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow)) {
            _rb.AddForce(-2f * RotateSpeed, 0f, 0f);
        }
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow)) {
            _rb.AddForce(2f * RotateSpeed, 0f, 0f);
        }
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.UpArrow)) {
            _rb.AddForce(0f, 0f, 2f * RotateSpeed);
        }
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.DownArrow)) {
            _rb.AddForce(0f, 0f, -2f * RotateSpeed);
        }
    }
}
