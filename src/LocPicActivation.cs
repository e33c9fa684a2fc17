/// <summary>
/// Starts a fade through UIController, and after FADE_TIME (2 seconds) runs locPic. locPic notifies
/// UIController, activates the LHContainer if one was found, and shows the hint bar. The hint bar
/// stays hidden from Start until then, and RemoveUIOnReturningToWinOrLose hides it again.
/// </summary>
public class LocPicActivation : UnityEngine.MonoBehaviour {
    private LHToolkit.LHContainer _LHContainer;
    private UIController _uiController;
    public UnityEngine.UI.Text _t_movesLefts;
    public UnityEngine.GameObject _go_hintBarLOcPic;
    private void Start() {
        _LHContainer = UnityEngine.Object.FindObjectOfType<LHToolkit.LHContainer>();
        _uiController = UnityEngine.Object.FindObjectOfType<UIController>();
        _go_hintBarLOcPic.SetActive(false);
    }
    private void Update() {
    }
    public void ActivateLocPic() {
        _uiController.FadeFunFun();
        // Invoke finds locPic by its name string, so renaming that method stops the call.
        base.Invoke("locPic", ConstantsCustom.FADE_TIME);
    }
    private void locPic() {
        _uiController.LocPicActivation();
        if (_LHContainer != null) {
            _LHContainer.Activate();
            UnityEngine.Debug.Log("AGAYA ACTIVATE KARANAY");
        }
        _go_hintBarLOcPic.SetActive(true);
    }
    public void ShowLeftMoves(int moveLeftCount) {
        // ShowLeftMoves(3) shows "Moves Left : 3".
        _t_movesLefts.text = "Moves Left : " + moveLeftCount;
    }
    public void RemoveUIOnReturningToWinOrLose() {
        _go_hintBarLOcPic.SetActive(false);
    }
}
