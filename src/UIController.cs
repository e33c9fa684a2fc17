/*
 * Drives the in-game and menu UI of one scene. It switches which panels are visible, pauses and
 * resumes play through Time.timeScale and the melee motor's own timeScale, and swaps the player
 * between walking and driving the nearest vehicle. Start looks up the scene's helper components
 * and records HUD positions, and the other methods rely on both. minimapOUT and minimapIN hide and
 * show the mini map, health bar and mobile controls by moving them 2000 units up and then back to
 * the recorded positions. Level progress is read and written through playerUtilityStore, which
 * unlocks level buttons and picks scenes named level_1 to level_10 for asynchronous loading;
 * Update reports the loading progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Invector;

public class UIController : MonoBehaviour
{
    //variable for asynchronous 
    public Text AsyncProgress;
    public Image AsyncImage;
    public GameObject _imgBG;
    /// <summary>
    /// Handle of the scene load started by LoadScene. It stays null until a load begins, so Update
    /// reads it only once bartrue is set.
    /// </summary>
    AsyncOperation async;
    /// <summary>
    /// Set to true just before each StartCoroutine("LoadScene", ...). A coroutine runs up to its
    /// first yield at once, so async is assigned before the next Update reads it.
    /// </summary>
    bool bartrue = false;
    
    //reference to the scripts
    LevelManager _LevelManager;
    Charging _charging;
    SoundManager _soundManager;
    /// <summary>
    /// Has its own timeScale, which is set to 0 or 1 each time Time.timeScale is, so the melee
    /// character pauses along with the rest of the game. Every use here checks it for null first.
    /// </summary>
    vThirdPersonMotor _v3Meele_thirdPersonMotor;
    /// <summary>
    /// Found by type in Start, so it is whichever single controller FindObjectOfType returns. Code
    /// that needs the vehicle actually being entered or left goes through WhichCar instead.
    /// </summary>
    VehicleCustomController _vehicleCustomController;
    EnemyLookAt _emlooat;
    /// <summary>
    /// Assigned in the inspector. WhichCar points its target and fixed-view position at the chosen
    /// vehicle's objects.
    /// </summary>
    public EVP.VehicleCameraController _vccont;
    Fade_ _fade;
    TheseSceneEnemies _theseSceneEnemies;
    EVP.VehicleAudio _vehicleAudio;

    //reference to the text
    public Text _T_ObjectiveText;

    //Reference to the images
    public Image _img_Health;
    public Image _imgCharging;
    public Text _t_batteryLow;
    public Text _t_battryFull;

    //this is 2D Mini map , standard joystick , custom healthbar/bullets
    //2000f up for setting not visible and vice versa
    Vector3 minimapOldPosition;
    /// <summary>
    /// These three positions are copied back as absolute positions, so any other run-time move of
    /// these panels is undone the next time the HUD is shown.
    /// </summary>
    Vector3 healthbarOldPosition;
    Vector3 mobileControslOldPosition;

    [Header("PANELS", order = 0)]
    public GameObject _panel_Objective;
    public GameObject _panel_inGame;
    public GameObject _panel_Pause;
    public GameObject _panel_LevelScreen;
    public GameObject _panel_MainMenu;
    public GameObject _panel_MiniMap;
    public GameObject _panel_MissionFail;
    public GameObject _panel_MissionComplete;
    public GameObject _panel_CF2;
    public GameObject _panel_watchVideo;
    public GameObject _panel_healthbar;
    public GameObject _panel_mobileContros;
    public GameObject _panel_HintBars;
    public GameObject _panel_canvasJeep;
    public GameObject _Timmer;
    
    [Header("LEVEL SCREEN")]
    public GameObject[] _go_levelsButton;
    /// <summary>
    /// Makes the watch-video offer in ShowCharging appear only the first time charge falls to 15 or
    /// below. Nothing shown here sets it back to false.
    /// </summary>
    bool WatchVideoAsked = false;
   
    [Header("VEHICLE SYSTEM")]
    public GameObject _MeleePerson;
    public GameObject _MeleeCamera;
    /// <summary>
    /// Not set in the inspector. WhichCar fills it with the nearest vehicle, so GetInCarInFade and
    /// GetOutCarInFade call WhichCar before touching it.
    /// </summary>
    GameObject _EdysVehicle;
    public GameObject _EdysCamera;
    public GameObject _go_CarIn;
    public GameObject _go_CarOut;
    public GameObject _go_Companion;
    public GameObject _CutScene;

    [Header("VIDEO OBJECTS")]
    public GameObject _go_crouch;
    public GameObject _go_jump;
    public GameObject _go_attack;
    public GameObject _go_CustomStealth;
    public GameObject _go_defence;
    public GameObject _go_pickup;
    public GameObject _go_action;
    public GameObject _go_pausebtn;
    public GameObject _go_carin;
    public GameObject _go_carout;
    public GameObject _go_health;
    public GameObject _go_healthbar;

    public GameObject _go_acc;
    public GameObject _go_break;
    public GameObject _go_rev;
    public GameObject _go_steering;
    public GameObject _go_Time;
    public GameObject _go_gasButton;
 
    [Header("HUD MANAGER")]
    public static bool IsCrouch = false;
    public static bool IsRunning = false;
    public GameObject Sneak;
    public Sprite _img_running;
    public Sprite _img_walking;
    public Button _Btn_RunORWalk;

    /// <summary>
    /// Static flag, cleared while the hint panel is open and set again when it closes.
    /// </summary>
    static public bool _b_PlayerMotion = true;
    /// <summary>
    /// Holds "jeep" when the jeep canvas was showing as the hint panel opened, or an empty string
    /// otherwise. HintBarPanel_DeActivating uses it to bring back the matching control set.
    /// </summary>
    string jeepORjoystick;

    //level Objective description

    string _str_level_1_objective = "Your plane is going to\ncrashed and all you have\nis the parachute, use\nyour device rotation to\ntake off the parachute";
    /// <summary>
    /// Objective texts for levels 1 to 10, chosen by SettingObjectiveTextOfCurrentLevel. The \n
    /// breaks fix the line layout on the objective panel.
    /// </summary>
    string _str_level_2_objective = "Go towards the plane\ncrash area and find\nsomething that can help\nyou go out from here";
    string _str_level_3_objective = "Be quick, find the\nright place to climb\nthe altitude";
    string _str_level_4_objective = "There might be wild\nanimals on your way,\nignore them as long as\npossible";
    string _str_level_5_objective = "Be careful there might\nbe something in the jungle\nthat is controlling the\nactivities";
    string _str_level_6_objective = "You have some new special\nattacks now, do crouch\nwhile attacking them";
    string _str_level_7_objective = "It's cold here, cut some\ntrees and burn some fire";
    string _str_level_8_objective = "There is a whole system\nand some humans are\nhostage there, save them";
    string _str_level_9_objective = "They are approximately\nhere to save their gang\nmember, stop them";
    string _str_level_10_objective = "Release all hostages\nfrom tribes";


    /// <summary>
    /// The lookups come first because SetActivationPanels, SettingObjectiveTextOfCurrentLevel and
    /// minimapOUT use _v3Meele_thirdPersonMotor, _LevelManager and _soundManager.
    /// </summary>
    private void Start()
    {
        //some reference or gameobjects that doesnt need to assign through indpector
        _vehicleAudio = FindObjectOfType<EVP.VehicleAudio>();
        _theseSceneEnemies= FindObjectOfType<TheseSceneEnemies>();
        _fade = FindObjectOfType<Fade_>();
        _charging = FindObjectOfType<Charging>();
        _soundManager = FindObjectOfType<SoundManager>();
        _v3Meele_thirdPersonMotor = FindObjectOfType<vThirdPersonMotor>();
        _vehicleCustomController = FindObjectOfType<VehicleCustomController>();
        _emlooat = FindObjectOfType<EnemyLookAt>();
        _LevelManager = FindObjectOfType<LevelManager>();

        //setNecessary functions
        SetActivationPanels();
        SettingObjectiveTextOfCurrentLevel();
        // The positions are stored before minimapOUT shifts these panels, so the saved values are
        // the on-screen ones. Reversing the order would store off-screen positions.
        minimapOldPosition = _panel_MiniMap.transform.position;
        healthbarOldPosition = _panel_healthbar.transform.position;
        mobileControslOldPosition = _panel_mobileContros.transform.position;

        minimapOUT();
        
        // Reads the stored unlocked level from playerUtilityStore to decide which level buttons
        // can be pressed.
        calculateLockedAndUnlockedScene();
        SelectSpriteOfRunOrWalk();
        
    }


    /// <summary>
    /// Makes the listed buttons invisible by setting their image alpha to 0 while leaving their
    /// objects active, hides the HUD through minimapOUT, and hides the cursor.
    /// ShowCanvasDuringVideo reverses all three with alpha 1.
    /// </summary>
    void HideCanvasDuringVideo()
    {
        minimapOUT();
        _go_attack.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_pickup.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_defence.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_jump.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_action.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_pausebtn.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_carin.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_carout.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_health.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_healthbar.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_acc.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_break.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_rev.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_steering.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        _go_gasButton.GetComponent<Image>().color = new Color(225, 225, 225, 0);
        Cursor.visible = false;
    }
    void ShowCanvasDuringVideo()
    {
        minimapIN();
        _go_attack.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_pickup.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_defence.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_jump.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_action.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_pausebtn.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_carin.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_carout.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
      _go_health.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_healthbar.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_acc.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_break.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_rev.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_steering.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        _go_gasButton.GetComponent<Image>().color = new Color(225, 225, 225, 1f);
        Cursor.visible = true;
    }

    /// <summary>
    /// While a load runs, shows progress as a whole percent and fills the bar. For example,
    /// progress 0.456 becomes (int)45.6 = 45, shown as "45%", with fillAmount 0.456.
    /// </summary>
    void Update()
    {
        if (bartrue == true)
        {
            AsyncProgress.text = ((int)(async.progress * 100f)).ToString() + "%";
            AsyncImage.fillAmount = async.progress;

        }

    }
    //check for Alert image of sneak attack
    public void SneakAlert()
    {
        // Turned on by outside callers. SneakAlertOff turns it off, and so does entering crouch.
        Sneak.SetActive(true);
    }
    //check for Alert image of sneak attack
    public void SneakAlertOff()
    {
        Sneak.SetActive(false);
    }
    //set panels active ans deactive
    public void SetActivationPanels()
    {
        _panel_Objective.SetActive(true);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        {
            _panel_CF2.SetActive(false);
        }
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_MissionFail.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        // Freezes scaled time behind the objective panel. OpenGamePlay is what starts play again.
        Time.timeScale = 0f;
        if (_v3Meele_thirdPersonMotor != null)
        {
            _v3Meele_thirdPersonMotor.timeScale = 0f;
        }
    }

    //mini map on Off 2000f for not visible and equal for visible respectively
    public void ChangeMiniMapPosition()
    {
        // Toggles by exact comparison with the stored position. At the stored spot the map moves
        // 2000 up; anywhere else, including after several stacked 2000-unit shifts, it snaps back
        // to the stored spot.
        if (_panel_MiniMap.transform.position == minimapOldPosition)
        {
            _panel_MiniMap.transform.position = new Vector3(_panel_MiniMap.transform.position.x,
                                                            _panel_MiniMap.transform.position.y + 2000f,
                                                            _panel_MiniMap.transform.position.z);
        }
        else
        {
            _panel_MiniMap.transform.position = minimapOldPosition;
        }
    }
    /// <summary>
    /// Stops the gameplay background sound and moves the mini map, health bar and mobile controls
    /// 2000 units up. The shift is relative, so two calls in a row leave the map 4000 up. minimapIN
    /// restores absolute positions, so one call brings it back.
    /// </summary>
    public void minimapOUT()
    {
        _soundManager.S_StopGamePlayBG();
        _panel_MiniMap.transform.position = new Vector3(_panel_MiniMap.transform.position.x,
                                                        _panel_MiniMap.transform.position.y + 2000f,
                                                        _panel_MiniMap.transform.position.z);
        MeleeUI_out();
    }
    /// <summary>
    /// Reverses minimapOUT and also resyncs the run/walk button sprite with the static IsRunning
    /// flag.
    /// </summary>
    public void minimapIN()
    {
        _soundManager.S_PlayGamePlayBG();
        _panel_MiniMap.transform.position = minimapOldPosition;
        MeleeUI_in();
        SelectSpriteOfRunOrWalk();
    }

    /// <summary>
    /// Applies the same relative 2000-unit shift to the health bar and mobile controls. MeleeUI_in
    /// puts them back at their recorded positions.
    /// </summary>
    public void MeleeUI_out()
    {
        _panel_healthbar.transform.position = new Vector3(_panel_healthbar.transform.position.x,
                                                          _panel_healthbar.transform.position.y + 2000f,
                                                          _panel_healthbar.transform.position.z);
        _panel_mobileContros.transform.position = new Vector3(_panel_mobileContros.transform.position.x,
                                                              _panel_mobileContros.transform.position.y + 2000f,
                                                              _panel_mobileContros.transform.position.z);
    }
    public void MeleeUI_in()
    {
        _panel_healthbar.transform.position = healthbarOldPosition;
        _panel_mobileContros.transform.position = mobileControslOldPosition;
    }

    //button functions to check Player state Smart UI function Run walk...etc
    public void ISCrouchState()
    {
        IsCrouch = !IsCrouch;
        Debug.Log("Crouch State : " + IsCrouch);
        // Entering crouch hides the sneak alert. Leaving crouch does not show it again.
        if (IsCrouch)
        {
            SneakAlertOff();
        }
    }
    public void IsRunningState()
    {
        // Flips the shared run flag and swaps the button sprite to match, so after a press the
        // sprite reflects IsRunning.
        IsRunning = !IsRunning;
        Debug.Log("is running state : " + IsRunning);
        if (IsRunning)
        {
            _Btn_RunORWalk.GetComponent<Image>().sprite = _img_running;
        }
        else if (!IsRunning)
        {
            _Btn_RunORWalk.GetComponent<Image>().sprite = _img_walking;
        }
    }
    /// <summary>
    /// Makes the same sprite choice as IsRunningState but without toggling the flag.
    /// </summary>
    void SelectSpriteOfRunOrWalk()
    {
        if (IsRunning)
        {
            _Btn_RunORWalk.GetComponent<Image>().sprite = _img_running;
        }
        else if (!IsRunning)
        {
            _Btn_RunORWalk.GetComponent<Image>().sprite = _img_walking;
        }
    }

    // this code activates the gameplay after objective text appears
    public void OpenGamePlay()
    {
        // Scaled time resumes first, for both branches. Level 11 skips the in-game panels and
        // starts the cutscene, and After__CutScene brings the HUD back later. Every other level
        // shows the in-game panels and HUD right away.
        Time.timeScale = 1f;

        if(_LevelManager._i_LevelNo == 11 )
        {
            Time.timeScale = 1f;
            if (_v3Meele_thirdPersonMotor != null)
            {
                _v3Meele_thirdPersonMotor.timeScale = 1f;
            }
            _panel_Objective.SetActive(false);
            //this code for cut scene
            if (_CutScene != null)
            {
                _CutScene.SetActive(true);
            }
        }
        else
        {
            if (_v3Meele_thirdPersonMotor != null)
            {
                _v3Meele_thirdPersonMotor.timeScale = 1f;
            }
            _panel_Objective.SetActive(false);
            _panel_inGame.SetActive(true);
            _imgBG.SetActive(false);
            if (_panel_CF2 != null)
            {
                _panel_CF2.SetActive(true);
            }
            _panel_Pause.SetActive(false);
            _panel_LevelScreen.SetActive(false);
            _panel_MainMenu.SetActive(false);
            _panel_MissionFail.SetActive(false);
            _panel_MissionComplete.SetActive(false);
            minimapIN();
        }


        // The level 11 enemies are activated only after the panels are set, in the same call that
        // resumes play.
        if (_LevelManager._i_LevelNo== 11)
        {
            _theseSceneEnemies.ActivateTheseSceneEnemies();
        }

    }
    
    //LOCAL PICAVOID Activation function
    public void LocPicActivation() 
    {
        // Hides every panel and the HUD. LocPicActivationReturn brings back the in-game panel,
        // _panel_CF2 and the HUD. Neither method changes the time scale.
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        {
            _panel_CF2.SetActive(false);
        }
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_MissionFail.SetActive(false);
        minimapOUT();
    }
    
    public void LocPicActivationReturn()
    {
        Debug.Log("return chal ra hai");
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(true   );
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        {
            _panel_CF2.SetActive(true);
        }
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_MissionFail.SetActive(false);
        minimapIN();
    }
    /// <summary>
    /// Destroys the cutscene object so it cannot play again in this scene, resumes the melee motor
    /// and brings back the HUD. Time.timeScale was already set to 1 by OpenGamePlay.
    /// </summary>
    public void After__CutScene()
    {
        Destroy(_CutScene);
        if (_v3Meele_thirdPersonMotor != null)
        {
            _v3Meele_thirdPersonMotor.timeScale = 1f;
        }
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        {
            _panel_CF2.SetActive(false);
        }
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_MissionFail.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        minimapIN();
    }

    //Setting Stats of Panels in Running by individual subs and manuall mission faile and succfully
    //this function get player in the car
    public void GetInCar()
    {
        // Starts the fade and delays the actual swap by ConstantsCustom.FADE_TIME, so the player
        // and camera change while the screen is faded.
        _fade.Fade_Func(null, null);
        Invoke("GetInCarInFade", ConstantsCustom.FADE_TIME);
    }
    public void FadeFunFun()
    {
        _fade.Fade_Func(null, null);
    }
    /// <summary>
    /// Resumes vehicle audio and sets the engine idle to 0.4. GetOutCarInFade sets the idle back to
    /// 0.
    /// </summary>
    void playCarEngineSound()
    {
        if (_vehicleAudio != null)
        {
            _vehicleAudio.AudioOnResume();
            _vehicleAudio.engine.idleRpm = 0.4f;
        }
    }
    void GetInCarInFade()

    {
        // The engine start sound plays at once, and the running engine audio joins 2.899 seconds
        // later through playCarEngineSound.
        _soundManager.S_Engine_Start();
        Invoke("playCarEngineSound",2.899f);
        // Must run before any use of _EdysVehicle below, because WhichCar is what assigns it.
        WhichCar();
    
        // Stops the get-in button logic on the controller found in Start. WhichCar does the same
        // on the nearest vehicle's own controller.
        _vehicleCustomController.CancelInvokeRepeatingGetinButton();
        if ( _go_Companion != null)
        {
            _go_Companion.SetActive(false);
        }
        // Hides the on-foot player, camera and controls, and shows the vehicle, its camera, the
        // get-out button and the jeep canvas.
        _MeleePerson.SetActive(false);
        _MeleeCamera.SetActive(false);
        _EdysVehicle.SetActive(true);
        _EdysCamera.SetActive(true);
        _go_CarIn.SetActive(false);
        _panel_mobileContros.SetActive(false);
        _go_CarOut.SetActive(true);
        _panel_canvasJeep.SetActive(true);
        _panel_CF2.SetActive(false);
        // Turns on physics and the standard vehicle input so the vehicle can be driven.
        // GetOutCarInFade turns both off again.
        _EdysVehicle.GetComponent<Rigidbody>().isKinematic = false;
        _EdysVehicle.GetComponent<EVP.VehicleStandardInput>().enabled=true;

        // The hidden player and companion become children of the vehicle with zero local rotation,
        // so they travel with it and are at the vehicle when they reappear.
        _MeleePerson.transform.parent = _EdysVehicle.transform;
        _MeleePerson.transform.localEulerAngles = new Vector3(0, 0, 0);
        if (_go_Companion != null)
        { 
             _go_Companion.transform.parent = _EdysVehicle.transform;
            _go_Companion.transform.localEulerAngles = new Vector3(0, 0, 0);
        }



    }
    
    //this function brings intraction with EnemyLook at scripts and help in finding nearest vehicle
    public void WhichCar()
    {
        // Asks EnemyLookAt to recompute distances, then takes its nearest vehicle. The vehicle
        // camera then follows that vehicle's centre-of-mass and fixed-view objects. If _vccont is
        // unassigned, the camera is left as it was.
        _emlooat.Vehicle_DistanceCalculator();

        _EdysVehicle = _emlooat.Nearest_Vehicle.gameObject;

        _EdysVehicle.GetComponent<VehicleCustomController>().CancelInvokeRepeatingGetinButton();

        
        if (_EdysVehicle.GetComponent<VehicleCustomController>() && (_vccont != null))
        {
            _vccont.target = _EdysVehicle.GetComponent<VehicleCustomController>()._go_CoM;
            _vccont.targetFixedPosition = _EdysVehicle.GetComponent<VehicleCustomController>()._go_fpsView;
        }

    }


    public void GetOutCar()
    {
        _fade.Fade_Func(null, null);

        Invoke("GetOutCarInFade", ConstantsCustom.FADE_TIME);
    }
    void GetOutCarInFade()
    {
        // Pauses vehicle audio and drops the engine idle to 0.
        if (_vehicleAudio != null)
        {
            _vehicleAudio.AudioOnPause();
            _vehicleAudio.engine.idleRpm = 0;
        }
        
        // Re-selects the nearest vehicle so _EdysVehicle is set before it is made kinematic below.
        WhichCar();
        _MeleePerson.SetActive(true);
        
        if (_go_Companion != null)
        { 
            _go_Companion.SetActive(true);
        }
        _MeleeCamera.SetActive(true);
        _EdysVehicle.SetActive(true);
        _EdysCamera.SetActive(false);
        _panel_mobileContros.SetActive(true);
        // Restarts the get-in button logic on the controller found in Start.
        _vehicleCustomController.CarGetInButtonInvoke();
        _go_CarOut.SetActive(false);
        _panel_canvasJeep.SetActive(false);
        _panel_CF2.SetActive(true);
        // Being kinematic with its input disabled, the vehicle stays put and ignores driving input
        // while remaining visible.
        _EdysVehicle.GetComponent<Rigidbody>().isKinematic = true;
        _EdysVehicle.GetComponent<EVP.VehicleStandardInput>().enabled=false;
       
        // Hides the get-in button three times, at 2, 4 and 8 seconds after leaving, rather than
        // once.
        Invoke("CarInBtnRemoveAfterUtarna", 2.0f);
        Invoke("CarInBtnRemoveAfterUtarna", 4.0f);
        Invoke("CarInBtnRemoveAfterUtarna", 8.0f);
        

        // Detaching the player and companion keeps them from moving with the parked vehicle.
        _MeleePerson.transform.parent = null;
        if (_go_Companion != null)
        {
            _go_Companion.transform.parent = null;
        }
    
        if (_panel_canvasJeep.activeInHierarchy)
        {
            Debug.Log("yad karlia is  ne k jeep ka panel open tha");
            jeepORjoystick = "jeep";
        }
    }
    void CarInBtnRemoveAfterUtarna()
    {
       
            _go_CarIn.SetActive(false);
        

    }
    //this function causes change in mobile GUI (health bar Decrease) , Public for enemy and for Mission fails also manage sound
    public void HealthChange(float health)
    {
        // Health is on a 0 to 100 scale, so 75 gives fillAmount 0.75. At 0 or below, MissionFail
        // runs two seconds later, and each such call schedules another MissionFail.
        Debug.Log("current health");
        _img_Health.fillAmount =  health/100 ; 
        if (health <= 0)
        {
            Invoke("MissionFail", 2f);
        }
    }
    /// <summary>
    /// Shows the on-foot controls and _panel_CF2, and hides the jeep canvas.
    /// </summary>
    void khamakhai()
    {
        _panel_mobileContros.SetActive(true);
        _panel_CF2.SetActive(true);
        _panel_canvasJeep.SetActive(false);
    }

    //this function also change mobile GUI with Charging bar Going decrease
    public void ShowCharging(float ChargeValue)
    {
        // Charge is on a 0 to 100 scale, so 40 fills the bar to 0.4.
        _imgCharging.fillAmount = ChargeValue / 100;

        // A charge of 0 or below fails the mission at once, then also falls into the low-battery
        // branch below.
        if (ChargeValue <= 0)
        {
            Debug.Log("charging se mission fail called");
            MissionFail();
        }
        // There are three bands. At 15 or below the low text shows and the watch-video panel opens
        // once; at 98 or above the full text shows; in between, both texts and the panel hide. For
        // example, 12 shows the low text, 99 the full text, and 50 neither.
        if (ChargeValue <= 15)
        {
            _t_batteryLow.enabled = true;
            if (!WatchVideoAsked)
            {
                WatchVideoAsked = true;
                _panel_watchVideo.SetActive(true);
            }
        }
        else if (ChargeValue >= 98)
        {
            _t_battryFull.enabled = true;
            _t_batteryLow.enabled = false;
        }
        else
        {
            _t_battryFull.enabled = false;
            _t_batteryLow.enabled = false;
            _panel_watchVideo.SetActive(false);
        }

    }
    public void WatchVideoSkip()
    {
        _panel_watchVideo.SetActive(false);
    }
    public void WatchVideo()
    {
        // Passes the reward to Charging and closes the offer. WatchVideoSkip only closes it.
        _charging.WatchedRewardedVideo();
        _panel_watchVideo.SetActive(false);
    }
     
    // Intraction Panels
    public void HintBarAppear()
    {
        Debug.Log("hint bar appear running");

        // Hides every panel and the HUD and shows the hint bars. HintBarClosed restores the
        // in-game panel, _panel_CF2 and the HUD.
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        {
            _panel_CF2.SetActive(false);
        }
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_HintBars.SetActive(true);
        _panel_MissionFail.SetActive(false);
        minimapOUT();
    }
    public void HintBarClosed()
    {
        Debug.Log("hint bar closed running");
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(true);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        {
            _panel_CF2.SetActive(true);
        }
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_HintBars.SetActive(false);
        _panel_MissionFail.SetActive(false);
        minimapIN();
    }


   //Intraction of Level end two methods
    public void MissionFail()
    {
        // Shows only the fail panel, hides the HUD, requests an interstitial ad, then stops time
        // and the melee motor. ShowCharging calls it directly and HealthChange calls it after a
        // delay.
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        {
            _panel_CF2.SetActive(false);
        }
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_HintBars.SetActive(false);
        _panel_MissionFail.SetActive(true);
        minimapOUT();

        //adds code
        Debug.Log("ADS : MISSION FAIL : UNITYADS / ADMOB");
        Debug.Log("ADS CALLING");
        ConsoliAds.Instance.ShowInterstitial(5);

        // Stopping time here is what halts play, and nothing in this method sets it back.
        Time.timeScale = 0f;
        if (_v3Meele_thirdPersonMotor != null)
        {
            _v3Meele_thirdPersonMotor.timeScale = 0f;
        }
       
    }
    public void MissionComplete()
    {

        // unlocking next level
        if (playerUtilityStore.GetUnlockedLevelNo() <= _LevelManager._i_LevelNo  )
        {
            if (_LevelManager._i_LevelNo < 10)
            {
                playerUtilityStore.SetUnlockedLevelNo(_LevelManager._i_LevelNo + 1);
            }
            calculateLockedAndUnlockedScene();
        }

        //setting gui
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        {
            _panel_CF2.SetActive(false);
        }
        if (_panel_canvasJeep != null)
        {
            _panel_canvasJeep.SetActive(false);
        }
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_HintBars.SetActive(false);
        _panel_MissionComplete.SetActive(true);
        _panel_MissionFail.SetActive(false);
        minimapOUT();

        //adds
        Debug.Log("ADS : MISSION COMPLETE : UNITYADS / ADMOB");
        Debug.Log("ADS CALLING");
        ConsoliAds.Instance.ShowInterstitial(4);

        //time scale Working
        Time.timeScale = 0f;
        if (_v3Meele_thirdPersonMotor != null)
        {
            _v3Meele_thirdPersonMotor.timeScale = 0f;
        }

        // fade alpha setted on win
        _fade.AlphaOnWin();
    }
    /// <summary>
    /// Fades first, then opens the complete panel after ConstantsCustom.FADE_TIME.
    /// </summary>
    public void FadeMissionComplete()
    {
        FadeFunFun();
        Invoke("MissionComplete", ConstantsCustom.FADE_TIME);
    }
    /// <summary>
    /// Chains the delays. Called with 3, the fade starts after 3 seconds and MissionComplete runs
    /// FADE_TIME later.
    /// </summary>
    public void TimeAndMissionComplete(float _time)
    {
        Invoke("FadeMissionComplete",_time);
    }


   // turn on/off Intraction Panels
    public void HintBarPanel_Activating()
    {
        // Records whether the jeep canvas was showing before hiding it. This method hides both the
        // jeep canvas and the on-foot controls, and HintBarPanel_DeActivating needs to know which
        // set to show again.
        _b_PlayerMotion = false;
        if (_panel_canvasJeep.activeInHierarchy)
        {
            Debug.Log("yad karlia is  ne k jeep ka panel open tha");
            jeepORjoystick = "jeep";
        }
        else
        {
            jeepORjoystick = string.Empty;
        }
        _panel_Objective.SetActive(false);
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_MissionFail.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_CF2.SetActive(false);
        _panel_watchVideo.SetActive(false);
        _panel_healthbar.SetActive(false);
        _panel_mobileContros.SetActive(false);
        _panel_HintBars.SetActive(true);
        _panel_canvasJeep.SetActive(false);
        _panel_inGame.SetActive(false);
        
    }
    public void HintBarPanel_DeActivating()
    {
        _b_PlayerMotion = true;
        // Restores the jeep canvas if it was showing when the hint panel opened; otherwise
        // restores the on-foot controls and _panel_CF2.
        if ( jeepORjoystick == "jeep")
        {
            _panel_mobileContros.SetActive(false);
            _panel_CF2.SetActive(false);
            _panel_canvasJeep.SetActive(true);
        }
        else
        {
            _panel_mobileContros.SetActive(true);
            _panel_CF2.SetActive(true);
            _panel_canvasJeep.SetActive(false);
        }
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(true);
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_MissionFail.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_watchVideo.SetActive(false);
        _panel_healthbar.SetActive(true);
        // In level 11 the timer stays hidden after the hint panel closes.
        if(_LevelManager._i_LevelNo == 11)
        {
            _Timmer.SetActive(false);
        }
    }
    
    //Level Selection Function Scene activation and Deactivation
    public void Open_LevelSecection_Panel()
    {
        // Shows the level screen over a hidden HUD and requests an interstitial ad.
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        {
            _panel_CF2.SetActive(false);
        }
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(true);
        _panel_MainMenu.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_MissionFail.SetActive(false);
        minimapOUT();
        Debug.Log("ADS : open levelSelection : ADMOB");
        ConsoliAds.Instance.ShowInterstitial(1);
        Debug.Log("ADS CALLING");

    }
    public void Open_mainMenu()
    {
        // Loads the scene named MainMenu synchronously, replacing the current one.
        SceneManager.LoadScene("MainMenu");
    }
    public void SettingObjectiveTextOfCurrentLevel()
    {
        // Sets white text at size 90, then the objective for levels 1 to 10. For any other number,
        // such as 11, the text keeps whatever it already held.
        int LevelNumber = _LevelManager._i_LevelNo;
        _T_ObjectiveText.color = new Color(1,1,1,1);
        _T_ObjectiveText.fontSize = 90;
        if (LevelNumber == 1)
        {
           _T_ObjectiveText.text= _str_level_1_objective;
        }
        else if (LevelNumber == 2)
        {
            _T_ObjectiveText.text = _str_level_2_objective;
        }
        else if (LevelNumber == 3)
        {
            _T_ObjectiveText.text = _str_level_3_objective;

        }
        else if (LevelNumber == 4)
        {
            _T_ObjectiveText.text = _str_level_4_objective;
        }
        else if (LevelNumber == 5)
        {
            _T_ObjectiveText.text = _str_level_5_objective;
        }
        else if (LevelNumber == 6)
        {
            _T_ObjectiveText.text = _str_level_6_objective;
        }
        else if (LevelNumber == 7)
        {
            _T_ObjectiveText.text = _str_level_7_objective;
        }
        else if (LevelNumber == 8)
        {
            _T_ObjectiveText.text = _str_level_8_objective;
        }
        else if (LevelNumber == 9)
        {
           _T_ObjectiveText.text = _str_level_9_objective;
        }
        else if (LevelNumber == 10)
        {
            _T_ObjectiveText.text = _str_level_10_objective;
        }
            
    }

    /// <summary>
    /// Types the story one character every 0.07 seconds of scaled time, so 40 characters take about
    /// 2.8 seconds.
    /// </summary>
    IEnumerator PlayText(string story)
    {
        _T_ObjectiveText.text = string.Empty;
        foreach (char letter in story )
        {
            _T_ObjectiveText.text += letter;
            yield return new WaitForSeconds(0.07f);
        }
    }


   // loading the levels manually called functions and 2 extra functions
    public void open_level_1()
    {
        // Each open_level_N shows an interstitial and hides the banner through Adds, turns on
        // progress reporting, shows the loading background and starts loading scene level_N.
        Adds();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_1");
    }
    public void Adds()
    {
        ConsoliAds.Instance.ShowInterstitial(2);
        ConsoliAds.Instance.HideBanner();
    }
    public void open_level_2()
    {
        Adds();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_2");
    }
    public void open_level_3()
    {
        Adds();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_3");
    }
    public void open_level_4()
    {
        
        Adds();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_4");
    }
    public void open_level_5()
    {
        Adds();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_5");
    }
    public void open_level_6()
    {
        Adds();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_6");
    }
    public void open_level_7()
    {
        Adds();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_7");
    }
    public void open_level_8()
    {
        Adds();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_8");
    }
    public void open_level_9()
    {
        Adds();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_9");
    }
    public void open_level_10()
    {
        Adds();
        bartrue = true;
        Asycnc_Loading();
        _imgBG.SetActive(true);
        StartCoroutine("LoadScene", "level_10");
    }
    /// <summary>
    /// Starts a single-mode load, which unloads the current scene and this component with it. The
    /// handle is kept so Update can show progress.
    /// </summary>
    IEnumerator LoadScene(string Level)
    {
        async = SceneManager.LoadSceneAsync(Level, LoadSceneMode.Single);
        yield return null;
    } 
    /// <summary>
    /// Hides every panel and the HUD and shows the background image used as the loading screen.
    /// </summary>
    public void Asycnc_Loading()
    {
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(true);
        if (_panel_CF2 != null)
        {
            _panel_CF2.SetActive(false);
        }
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_MissionFail.SetActive(false);
       
        minimapOUT();
    }
    //#betterCalling
    public void calculateLockedAndUnlockedScene()
    {
        // Locks every button first, then unlocks the first levelReached ones by index; with 4
        // stored, buttons 0 to 3 become interactable. The stored value must be no larger than the
        // number of buttons.
        for (int i = 0; i < _go_levelsButton.Length; i++)
        {
            _go_levelsButton[i].GetComponent<Button>().interactable = false;
        }
        int levelReached = playerUtilityStore.GetUnlockedLevelNo();

        for (int i = 0; i < levelReached; i++)
        {
            _go_levelsButton[i].GetComponent<Button>().interactable = true;
        }
    }
    public void Play_fromLevelScreen()
    {
        // Loads the level matching the stored unlocked level number. Unlike open_level_N, it shows
        // no ad, and a value outside 1 to 10 loads nothing.
        int i = playerUtilityStore.GetUnlockedLevelNo();
        if (i == 1)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_1");
        }
        else if (i == 2)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_2");
        }
        else if (i == 3)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_3");
        }
        else if (i == 4)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_4");
        }
        else if (i == 5)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_5");
        }
        else if (i == 6)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_6");
        }
        else if (i == 7)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_7");
        }
        else if (i == 8)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_8");
        }
        else if (i == 9)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_9");
        }
        else if (i == 10)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_10");
        }

    }
    //publicCalling
    void byDefaultMaxLevelSet()
    {
        playerUtilityStore.GetUnlockedLevelNo();
    }
    public void Pause_btn()
    {
        if (_vehicleAudio != null)
        {
            _vehicleAudio.AudioOnPause();
        }
        // Sets the hint canvas's sorting order to -1 so it draws below canvases with a higher
        // order. Resume_btn sets it to 1.
        _panel_HintBars.GetComponent<Canvas>().sortingOrder = -1;
        // Levels 3 and 9 hide their timer while paused and show it again on resume.
        if (_LevelManager._i_LevelNo ==3 || _LevelManager._i_LevelNo == 9)
        {
            if (_Timmer != null)
            {
                _Timmer.SetActive(false);
            }
        }
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(false);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        {
            _panel_CF2.SetActive(false);
        }
        _panel_Pause.SetActive(true);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_MissionFail.SetActive(false);

        minimapOUT();
        // Play stops after the panels switch. Resume_btn sets both Time.timeScale and the melee
        // motor back to 1.
        Time.timeScale = 0f;
        if (_v3Meele_thirdPersonMotor != null)
        {
            _v3Meele_thirdPersonMotor.timeScale = 0f;
        }
        //adds humare code game
        ConsoliAds.Instance.ShowInterstitial(3);
        Debug.Log("ADS CALLING");
        Debug.Log("ADS : PAUSED : ADMOB");
    }
    public void Resume_btn()
    {
        if (_vehicleAudio != null)
        {
            _vehicleAudio.AudioOnResume();
        }
        _panel_HintBars.GetComponent<Canvas>().sortingOrder =1;
        if (_LevelManager._i_LevelNo == 3 || _LevelManager._i_LevelNo == 9)
        {
            if (_Timmer != null)
            {
                _Timmer.SetActive(true);
            }
        }
        _panel_Objective.SetActive(false);
        _panel_inGame.SetActive(true);
        _imgBG.SetActive(false);
        if (_panel_CF2 != null)
        {
            _panel_CF2.SetActive(true);
        }
        _panel_Pause.SetActive(false);
        _panel_LevelScreen.SetActive(false);
        _panel_MainMenu.SetActive(false);
        _panel_MissionComplete.SetActive(false);
        _panel_MissionFail.SetActive(false);
       
        minimapIN();
        Time.timeScale = 1f;
        if (_v3Meele_thirdPersonMotor != null)
        {
            _v3Meele_thirdPersonMotor.timeScale = 1f;
        }
    }
    public void Restart_Btn()
    {

        // Reloads the current level's scene by its number, with no ad. A number outside 1 to 10,
        // such as 11, loads nothing.
        int i = _LevelManager._i_LevelNo;
        if (i == 1)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_1");
        }
        else if (i == 2)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_2");
        }
        else if (i == 3)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_3");
        }
        else if (i == 4)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_4");
        }
        else if (i == 5)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_5");
        }
        else if (i == 6)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_6");
        }
        else if (i == 7)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_7");
        }
        else if (i == 8)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_8");
        }
        else if (i == 9)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_9");
        }
        else if (i == 10)
        {
            bartrue = true;
            Asycnc_Loading();
            _imgBG.SetActive(true);
            StartCoroutine("LoadScene", "level_10");
        }


    }


    /// <summary>
    /// RateUs, MoreApps and PrivacyPolicy each open an external page through Application.OpenURL.
    /// </summary>
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.junglesurvival.squad");
    }
    public void MoreApps()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
    }
    public void PrivacyPolicy()
    {
        Application.OpenURL("http://studio.example/privacy.html");
    }
}
