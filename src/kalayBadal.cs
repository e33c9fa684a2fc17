/// <summary>
/// Loads the level_1 scene when something calls Level_One.
/// </summary>
public class kalayBadal : UnityEngine.MonoBehaviour {
    private void Start() {
    }
    private void Update() {
    }
    public void Level_One() {
        UnityEngine.SceneManagement.SceneManager.LoadScene("level_1");
    }
}
