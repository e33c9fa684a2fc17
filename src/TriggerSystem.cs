/// <summary>
/// When a collider whose tag equals Tag enters, it toggles the listed objects. If WinTrigger or
/// LoseTrigger is set, it then schedules the UIController outcome after _f_DelayMissionCojmplete
/// seconds, and it destroys its own object when ToDestroy is set. MissionComplete and MissuinFail
/// are public entry points for other callers; MissionComplete fades first and shows the result
/// FADE_TIME seconds later.
/// </summary>
public class TriggerSystem : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject[] ObjectsToActivate;
    public UnityEngine.GameObject[] ObjectsToDeactivate;
    public string Tag;
    private UIController _uiController;
    public bool ToDestroy;
    public bool WinTrigger;
    public bool LoseTrigger;
    public bool fade;
    public float _f_DelayMissionCojmplete;
    private void Start() {
        _uiController = UnityEngine.Object.FindObjectOfType<UIController>();
    }
    private void Update() {
    }
    public void MissionComplete() {
        _uiController.FadeFunFun();
        // This Invoke runs on this component, so if its object is destroyed within FADE_TIME, the
        // result never shows.
        base.Invoke("FadeMissionComplete", ConstantsCustom.FADE_TIME);
    }
    private void FadeMissionComplete() {
        _uiController.MissionComplete();
    }
    public void MissuinFail() {
        _uiController.MissionFail();
    }
    public void ObjectActivatorDeactivator() {
        if (ObjectsToActivate.Length != 0) {
            for (int i = 0; i < ObjectsToActivate.Length; i++) {
                ObjectsToActivate[i].SetActive(true);
            }
        }
        if (ObjectsToDeactivate.Length != 0) {
            for (int j = 0; j < ObjectsToDeactivate.Length; j++) {
                ObjectsToDeactivate[j].SetActive(false);
            }
        }
    }
    private void OnTriggerEnter(UnityEngine.Collider col) {
        if (col.gameObject.tag == Tag) {
            ObjectActivatorDeactivator();
            if (WinTrigger) {
                // WinTrigger takes precedence when both flags are set. Invoke finds its target by
                // name, so the string must match a UIController method.
                _uiController.Invoke("FadeMissionComplete", _f_DelayMissionCojmplete);
            } else if (LoseTrigger) {
                _uiController.Invoke("MissionFail", _f_DelayMissionCojmplete);
            }
            // Scheduled on the UIController, so the outcome still comes when ToDestroy removes this object.
            if (ToDestroy) {
                UnityEngine.Object.Destroy(base.gameObject);
            }
        }
    }
}
