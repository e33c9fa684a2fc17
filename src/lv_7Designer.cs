/// <summary>
/// Counts machines reported through AddDiffusedMachines. From the third one, it enables this
/// object's box trigger and shows the particle object. When the count reaches _i_NoOfMAchines, it
/// completes the mission two seconds later. An object on layer 11 that then enters the trigger sets
/// openGate on both gate Animators and hides the particles.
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
    private void Start() {
        _go_particle.SetActive(false);
        // The trigger starts disabled, so layer-11 objects can't open the gates before three
        // machines are counted.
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
        if (other.gameObject.layer == 11) {
            OpeningGate();
        }
    }
    public void AddDiffusedMachines() {
        _i_noOfMachinesDiffused++;
        UnityEngine.Debug.Log("Running adding diffuse machines : " + _i_noOfMachinesDiffused);
        // Because this uses >=, every call at or past the target schedules another
        // MissionComplete. With _i_NoOfMAchines at 4, the fourth and fifth calls each schedule
        // one.
        if (_i_noOfMachinesDiffused >= _i_NoOfMAchines) {
            base.Invoke("LateMissioNComplete", 2f);
        }
        // _b_gateOpen makes this block run once. The threshold of 3 does not depend on
        // _i_NoOfMAchines, so with fewer than three machines the trigger never enables.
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
