/*
 * Runs the main menu. It shows a timed loading panel after the splash screen or the menu directly,
 * and enables level buttons up to the unlocked level. It starts levels through an asynchronous
 * load whose progress Update shows as text and fill. Every level load goes through Asycnc_Loading,
 * which stops menu music and hides the panels, and then through LoadScene. The open_level_ buttons
 * call Addscall first, while Play_fromLevelScreen picks the level numbered by GetUnlockedLevelNo.
 * A SoundManager must exist in the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuRobot : MonoBehaviour {

    public Text AsyncProgress;
    public Image AsyncImage;
    private AsyncOperation async;
    public GameObject _imgBG;
    private bool bartrue;

    public GameObject _go_panel_loading;
    public GameObject _go_panel_MainMenu;
    public GameObject _go_panel_levelScreen;

    private SoundManager _soundManager;

    public float _f_LoadingTime;


    public GameObject[] _go_levelsButton;
	void Start () {
        // A level scene can be left with time stopped, for example from its pause panel, and the
        // Invokes here run on scaled time, so time is reset first.
        Time.timeScale = 1;
        calculateLockedAndUnlockedScene();
        if (SplashScreenManager._b_commingFromSplash)
        {
            // Cleared so the loading branch runs only on the first arrival after the splash.
            SplashScreenManager._b_commingFromSplash = false;
            OpenLoadingPanel();
            Invoke("OpenMainMenu", _f_LoadingTime);
        }
        else
        {
            OpenMainMenu();
        }
       
        calculateLockedAndUnlockedScene();
        _soundManager = FindObjectOfType(typeof(SoundManager)) as SoundManager;
        _soundManager.S_PlayMainMenuBG();
     
    }

    void Update()
    {
        if (bartrue)
        {

            // A progress of 0.9 displays as "90%" and fills the image to 0.9.
            AsyncProgress.text = (int)(async.progress * 100) + "%";
            AsyncImage.fillAmount = async.progress;
        }
    }

    public void OpenLoadingPanel()
    {
        _go_panel_loading.SetActive(true);
        _go_panel_MainMenu.SetActive(false);
        _go_panel_levelScreen.SetActive(false);
    }

    public void OpenMainMenu()
    {
        // Button lock state is recomputed each time the menu opens, even though Start has already
        // computed it.
        calculateLockedAndUnlockedScene();
        _go_panel_loading.SetActive(false);
        _go_panel_MainMenu.SetActive(true);
        _go_panel_levelScreen.SetActive(false);
        Debug.Log("ADS CALLING");
    }

    public void calculateLockedAndUnlockedScene()
    {
        // All buttons are locked first, then the first N are unlocked, N being GetUnlockedLevelNo.
        // N = 3 enables indices 0 to 2, and N = 0 leaves all locked. N must not exceed the number
        // of buttons, or indexing past the end throws.
        for (int i = 0; i < _go_levelsButton.Length; i++)
        {
            _go_levelsButton[i].GetComponent<Button>().interactable = false;
        }

        int _i_levelno = playerUtilityStore.GetUnlockedLevelNo();
        for (int i = 0; i < _i_levelno; i++)
        {
            _go_levelsButton[i].GetComponent<Button>().interactable = true;
        }
    }

    public void backbutton()
    {
        // Reloading MainMenu reruns Start with the splash flag already cleared, so the menu opens
        // without the loading panel.
        SceneManager.LoadScene("MainMenu");
    }
	
    public void Play()
    {
        _go_panel_loading.SetActive(true);
        _go_panel_MainMenu.SetActive(false);
        _go_panel_levelScreen.SetActive(false);
        // Shows the interstitial with argument 1, and the level screen appears 5 seconds of scaled
        // time later via OpenLevelSecection.
        ConsoliAds.Instance.ShowInterstitial(1);
        Invoke("OpenLevelSecection", 5);
    }

    public void OpenLevelSecection()
    {
        Debug.Log("ADS : levelScreen ADMOB");
        Debug.Log("ADS CALLING");
        _go_panel_loading.SetActive(false);
        _go_panel_MainMenu.SetActive(false);
        _go_panel_levelScreen.SetActive(true);

    }

    public void Play_fromLevelScreen()
    {
        // Loads level_N for a returned N from 1 to 10, e.g. 4 loads "level_4"; any other value
        // leaves the menu unchanged.
        int _i_levelno = playerUtilityStore.GetUnlockedLevelNo();
        if (_i_levelno == 1)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_1");
        }
        else if (_i_levelno == 2)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_2");
        }
        else if (_i_levelno == 3)
	{
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_3");
        }
	else if (_i_levelno == 4)
	{
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_4");
        }
	else if (_i_levelno == 5)
	{
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_5");
        }
	else if (_i_levelno == 6)
	{
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_6");
        }
 	else if (_i_levelno == 7)    
	{
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_7");

    }
 	else if (_i_levelno == 8)
	{
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_8");
        }
 	else if (_i_levelno == 9)
	{
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_9");
        }
 	else if (_i_levelno == 10)
	{
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_10");
        }
    }

    public void Asycnc_Loading()
    {
        // The three menu panels are hidden and only the loading background stays; callers set
        // _imgBG active again right after this call.
        _soundManager.S_StopMainMenuBG();
        _go_panel_loading.SetActive(false);
        _go_panel_MainMenu.SetActive(false);
        _go_panel_levelScreen.SetActive(false);
       
        _imgBG.SetActive(true);

        
    }

    IEnumerator LoadScene(string Level)
    {
        // LoadSceneMode.Single replaces the menu scene. Progress stays at most 0.9 until the new
        // scene activates, so the bar tops out near "90%" before the switch.
        async = SceneManager.LoadSceneAsync(Level, LoadSceneMode.Single);

        yield return null;
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.junglesurvival.squad");
    }

    public void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio%203D&hl=en");
    }

    public void PrivacyPolicy()
    {
        Application.OpenURL("http://www.studio.example/privacy.html");
    }

    public void Addscall()
    {
        // Runs before every open_level_ load: shows the interstitial with argument 2 and hides the
        // banner.
        ConsoliAds.Instance.ShowInterstitial(2);
        ConsoliAds.Instance.HideBanner();
    }

    public void Exit()
    {
        // Delegates to the first exit component found in the scene; one must exist.
        FindObjectOfType<exit>().Exit();
    }

    public void open_level_1()
    {
        // The open_level_ methods differ only in the scene name; the ad call always comes before
        // bartrue and the load.
        Addscall();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_1");
    }

    public void open_level_2()
    {
        Addscall();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_2");
    }

    public void open_level_3()
    {
        Addscall();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_3");
    }

    public void open_level_4()
    {
        Addscall();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_4");
    }

    public void open_level_5()
    {
        Addscall();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_5");
    }

    public void open_level_6()
    {
        Addscall();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_6");
    }

    public void open_level_7()
    {
        Addscall();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_7");
    }

    public void open_level_8()
    {
        Addscall();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_8");
    }

    public void open_level_9()
    {
        Addscall();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_9");
    }

    public void open_level_10()
    {
        Addscall();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_10");
    }
}
