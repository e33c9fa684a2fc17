/// <summary>
/// On start, plays a paired grab: it fires a trigger on each Animator, moves _player onto the
/// enemy's Grabb_Offset child, and turns the two to face each other.
/// </summary>
public class GrabbManager : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject _player;
    public UnityEngine.GameObject _enemy;
    private UnityEngine.Animator _animtor_player;
    private UnityEngine.Animator _animtor_enemy;
    private void Start() {
        _animtor_player = _player.GetComponent<UnityEngine.Animator>();
        _animtor_enemy = _enemy.GetComponent<UnityEngine.Animator>();
        GrabbActivate();
    }
    private void Update() {
    }
    public void GrabbActivate() {
        _animtor_player.SetTrigger("Grabb_attack");
        _animtor_enemy.SetTrigger("Rec_Grabb");
        _player.gameObject.transform.position = _enemy.gameObject.transform.FindChild("Grabb_Offset").transform.position;
        _enemy.gameObject.transform.LookAt(_player.gameObject.transform.position);
        // LookAt aims the enemy's forward at the player, so this half-turn leaves its back toward
        // the player.
        _enemy.transform.Rotate(0, 180f, 0);
        _player.transform.LookAt(_enemy.transform);
    }
}
