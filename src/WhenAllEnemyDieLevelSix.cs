/// <summary>
/// On start, points both companions' AICharacterControl at _Player so they follow. Four seconds
/// later it shows _hintBarYourFriendAreSave and enables _winTrigger.
/// </summary>
public class WhenAllEnemyDieLevelSix : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject _Player;
    public UnityEngine.GameObject _companion;
    public UnityEngine.GameObject _companion_1;
    public UnityEngine.GameObject _hintBarYourFriendAreSave;
    public UnityEngine.GameObject _winTrigger;
    private void Start() {
        AssignDirection();
        // Until this delay ends, the win trigger keeps whatever active state the scene gave it.
        base.Invoke("YourFriendsAreSAve", 4f);
    }
    private void Update() {
    }
    private void YourFriendsAreSAve() {
        _hintBarYourFriendAreSave.SetActive(true);
        _winTrigger.SetActive(true);
    }
    public void AssignDirection() {
        _companion.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().target = _Player.transform;
        _companion_1.GetComponent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().target = _Player.transform;
    }
}
