/// <summary>
/// When a Player-tagged object enters, disables the parent's MapMarker, calls EnemyDead on this
/// object's OnEnemyDead and destroys this object.
/// </summary>
public class lv_8_trigger : UnityEngine.MonoBehaviour {
    private void Start() {
    }
    private void Update() {
    }
    private void OnTriggerEnter(UnityEngine.Collider other) {
        if (other.gameObject.tag == "Player") {
            base.transform.parent.gameObject.GetComponent<MapMarker>().enabled = false;
            base.gameObject.GetComponent<OnEnemyDead>().EnemyDead();
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
