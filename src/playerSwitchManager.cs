/// <summary>
/// Switches control between two characters, each made of a player object and a companion object,
/// only one of which is active. A switch moves the new player to where its companion stood and the
/// new companion to where the old player stood. It then flips the four active flags and calls Init
/// on the third-person camera. Start makes the gangster the player, and holding A or B switches in
/// Update.
/// </summary>
public class playerSwitchManager : UnityEngine.MonoBehaviour {
    private Invector.CharacterController.vTopDownController _vTopDownController;
    private v3rdPersonCamera _v3rdPersonCamera;
    [UnityEngine.Header("Player Switch")]
    public UnityEngine.GameObject _go_GangsterPlayer;
    public UnityEngine.GameObject _go_GangsterCompanion;
    public UnityEngine.GameObject _go_HackerPlayer;
    public UnityEngine.GameObject _go_HackerCompanion;
    private UIController _uiController;
    private void Start() {
        _vTopDownController = UnityEngine.Object.FindObjectOfType<Invector.CharacterController.vTopDownController>();
        _v3rdPersonCamera = UnityEngine.Object.FindObjectOfType<v3rdPersonCamera>();
        // ActivateGangster calls _v3rdPersonCamera.Init, so the camera lookup above must come
        // before this call.
        ActivateGangster();
        _uiController = UnityEngine.Object.FindObjectOfType<UIController>();
    }
    private void Update() {
        // GetKey fires every frame while the key is held, so each swap runs only when that
        // character isn't already the player.
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.A) && !_go_GangsterPlayer.activeSelf) {
            ActivateGangster();
        }
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.B) && !_go_HackerPlayer.activeSelf) {
            ActivateHacker();
        }
    }
    public void ActivateGangster() {
        // Both positions are read before anything moves or changes active state, so the swap uses
        // the old places.
        UnityEngine.Vector3 gangsterPosition = _go_GangsterCompanion.transform.position;
        // Example: with the gangster companion at (2,0,0) and the hacker player at (5,0,0), the
        // gangster player ends at (2,0,0) and the hacker companion at (5,0,0).
        UnityEngine.Vector3 hackerPosition = _go_HackerPlayer.transform.position;
        _go_GangsterPlayer.transform.position = gangsterPosition;
        _go_HackerCompanion.transform.position = hackerPosition;
        _go_GangsterPlayer.SetActive(true);
        _go_GangsterCompanion.SetActive(false);
        _go_HackerPlayer.SetActive(false);
        _go_HackerCompanion.SetActive(true);
        _v3rdPersonCamera.Init();
    }
    public void ActivateHacker() {
        UnityEngine.Vector3 gangsterPosition = _go_GangsterPlayer.transform.position;
        UnityEngine.Vector3 hackerPosition = _go_HackerCompanion.transform.position;
        _go_HackerPlayer.transform.position = hackerPosition;
        _go_GangsterCompanion.transform.position = gangsterPosition;
        _go_HackerPlayer.SetActive(true);
        _go_GangsterPlayer.SetActive(false);
        _go_GangsterCompanion.SetActive(true);
        _go_HackerCompanion.SetActive(false);
        _v3rdPersonCamera.Init();
    }
}
