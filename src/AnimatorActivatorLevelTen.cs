/// <summary>
/// Calls GotFreeDom on _lv_10 as soon as this object starts.
/// </summary>
public class AnimatorActivatorLevelTen : UnityEngine.MonoBehaviour {
    public lv_10 _lv_10;
    private void Start() {
        _lv_10.GotFreeDom();
    }
    private void Update() {
    }
}
