/*
 * Switches the level's UI between objective, gameplay, pause, mission-complete and loading panels,
 * and ties time scale, minimap visibility and gameplay music to those switches. Start shows the
 * objective with time stopped, OpenGamePlay, Resume_btn and Pause_btn move between play and pause,
 * and MissionComplete shows the result, calls the ad component and stops time. Restart_Btn loads
 * level_10 asynchronously. _panel_CF2 is optional, while the other panels, the minimap and a
 * SoundManager must be present.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Level_11_CanvasManager : MonoBehaviour
{

    // panels
    public GameObject _panel_Objective;
    public GameObject _panel_Pause;
    public GameObject _panel_inGame;
    public GameObject _panel_MissionComplete;
    public GameObject _panel_MissionFail;
    public GameObject _panel_MiniMap;
    public GameObject _panel_CF2;
    private SoundManager _soundManager;
    private Charging _charging;
    private UnityAds _unityAds;
    private AdmobScript _admobScript;

    private Vector3 minimapOldPosition;


    // ========================
    // Loading
    // =======================

    public Text AsyncProgress;
    public Image AsyncImage;
    private AsyncOperation async;
    public GameObject _imgBG;
    private bool bartrue;

    // Use this for initialization
    void Start ()
    {
        _charging = FindObjectOfType(typeof(Charging)) as Charging;
        _unityAds = FindObjectOfType(typeof(UnityAds)) as UnityAds;
        _admobScript = FindObjectOfType(typeof(AdmobScript)) as AdmobScript;
        _soundManager = FindObjectOfType(typeof(SoundManager)) as SoundManager;
        SetActivationPanels();
        Debug.Log(_panel_MiniMap.transform.position);
        // The position is saved before minimapOUT moves the panel; swapping these two lines would
        // make minimapIN restore the shifted position.
        minimapOldPosition = _panel_MiniMap.transform.position;
        minimapOUT();
	
	}

    public void SetActivationPanels()
    {
        _panel_Objective.SetActive(true);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(false);
        if(_panel_CF2!=null)
        _panel_CF2.SetActive(false);
        _panel_Pause.SetActive(false);
        _panel_MissionFail.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        // OK_OBJ_HINT leads to the same OpenGamePlay transition from a button, which also restarts
        // time.
        Invoke("OpenGamePlay", 2f);
        Time.timeScale = 0;
    }

    void Update()
    {
        if (bartrue)
        {

            // Progress is truncated to a whole percent: 0.457 shows as "45%", while the fill image
            // takes the raw 0.457.
            AsyncProgress.text = (int)(async.progress * 100) + "%";
            AsyncImage.fillAmount = async.progress;
        }
    }

    public void OK_OBJ_HINT()
    {
        OpenGamePlay();
    }

    public void OK_OBJ_SeasonComplete()
    {
    }

    public void OpenGamePlay()
    {
        // Time scale goes back to 1, undoing the zero set by SetActivationPanels or Pause_btn.
        Time.timeScale = 1;
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(true);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        _panel_CF2.SetActive(true);
        _panel_Pause.SetActive(false);
        _panel_MissionFail.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        minimapIN();
    }

    public void Open_mainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void minimapOUT()
    {
        // Hides the minimap by lifting it 2000 units on y rather than deactivating it; from a y of
        // 300 it moves to 2300, and a second call would push it to 4300.
        _panel_MiniMap.transform.position = new Vector3(_panel_MiniMap.transform.position.x, _panel_MiniMap.transform.position.y + 2000f, _panel_MiniMap.transform.position.z);
        _soundManager.S_StopGamePlayBG();
    }

    public void minimapIN()
    {
        // Restores the position captured in Start, so one call undoes any number of minimapOUT
        // shifts.
        _panel_MiniMap.transform.position = minimapOldPosition;
        _soundManager.S_PlayGamePlayBG();
    }

  

    public void Pause_btn()
    {
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        _panel_CF2.SetActive(false);
        _panel_Pause.SetActive(true);
        _panel_MissionComplete.SetActive(false);
        _panel_MissionFail.SetActive(false);
        minimapOUT();
        // Time stops only after the panels and music are switched, and Resume_btn sets it back to
        // 1.
        Time.timeScale = 0;
        Debug.Log("ADS CALLING");
        Debug.Log("ADS : PAUSED : ADMOB");

    }

   public void Resume_btn()
    {
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(true);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        _panel_CF2.SetActive(true);
        _panel_Pause.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_MissionFail.SetActive(false);
        minimapIN();
        Time.timeScale = 1;
    }

  public  void Restart_Btn()
    {
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        // StartCoroutine runs LoadScene to its first yield at once, so async is set before Update
        // reads it under bartrue.
        StartCoroutine("LoadScene", "level_10");
    }

    IEnumerator LoadScene(string Level)
    {
        async = SceneManager.LoadSceneAsync(Level, LoadSceneMode.Single);

        yield return null;
    }

    public void Asycnc_Loading()
    {

        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(true);
        if (_panel_CF2 != null)
        _panel_CF2.SetActive(false);
        _panel_Pause.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_MissionFail.SetActive(false);
        minimapOUT();


    }

    public void MissionComplete()
    
    {
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)  
        _panel_CF2.SetActive(false);
        _panel_Pause.SetActive(false);
        _panel_MissionComplete.SetActive(true);
        _panel_MissionFail.SetActive(false);
        minimapOUT();
        Debug.Log("ADS : MISSION COMPLETE : UNITYADS / ADMOB");
        _unityAds.ads();
        // Time stops after the ad call, leaving gameplay frozen behind the mission-complete panel.
        Time.timeScale = 0;
    }
}
