/// <summary>
/// On start, sets the static _b_commingFromSplash flag and asks ConsoliAds.Instance for an
/// interstitial and a banner. It loads the MainMenu scene after _f_splashScreenDelay seconds.
/// </summary>
public class SplashScreenManager : UnityEngine.MonoBehaviour {
    public float _f_splashScreenDelay;
    public static bool _b_commingFromSplash;
    private void Start() {
        _b_commingFromSplash = true;
        base.Invoke("OpenMainMenu", _f_splashScreenDelay);
        UnityEngine.Debug.Log("ADS CALLING");
        ConsoliAds.Instance.ShowInterstitial(0);
        ConsoliAds.Instance.ShowBanner(8);
    }
    public void OpenMainMenu() {
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
    }
    private void Update() {
    }
}
