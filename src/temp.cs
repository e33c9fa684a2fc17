/// <summary>
/// Logs the name of every collider that enters this object's trigger.
/// </summary>
public class temp : UnityEngine.MonoBehaviour {
    private void Start() {
    }
    private void Update() {
    }
    private void OnTriggerEnter(UnityEngine.Collider other) {
        UnityEngine.Debug.Log(other.gameObject.name);
    }
}
