/// <summary>
/// When a Player-tagged collider enters this trigger, the parent's AICharacterControl starts
/// following _Player, and the hint bar matching the parent's name is shown.
/// </summary>
public class CompanionCustom : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject HintBarFirnd_One;
    public UnityEngine.GameObject HintBarFirnd_Two;
    public UnityEngine.GameObject HintBarFirnd_Three;
    public UnityEngine.GameObject _Player;
    private void Start() {
    }
    private void Update() {
    }
    private void OnTriggerEnter(UnityEngine.Collider other) {
        if (other.gameObject.tag == "Player") {
            // The follow target is set whatever the parent is called, including names that have no
            // hint bar.
            base.GetComponentInParent<UnityStandardAssets.Characters.ThirdPerson.AICharacterControl>().target = _Player.transform;
            // Names must match exactly; any other name shows no hint, and unassigned bars are
            // skipped.
            if (base.transform.parent.gameObject.name == "Major_Frank" && HintBarFirnd_One != null) {
                HintBarFirnd_One.SetActive(true);
            }
            if (base.transform.parent.gameObject.name == "Lft_Stuart" && HintBarFirnd_Two != null) {
                HintBarFirnd_Two.SetActive(true);
            }
            if (base.transform.parent.gameObject.name == "Injured_Soldier" && HintBarFirnd_Three != null) {
                HintBarFirnd_Three.SetActive(true);
            }
        }
    }
}
