/// <summary>
/// Calls GotFreeDom on _adcasda as soon as this object starts.
/// </summary>
public class AnimatorActivatorLevelTen : UnityEngine.MonoBehaviour {
    public lv_10 _adcasda;
    public AnimatorActivatorLevelTen() {
    }
    private void Start() {
        _adcasda.GotFreeDom();
    }
    private void Update() {
    }
}
