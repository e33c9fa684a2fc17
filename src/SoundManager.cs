/*
 * Holds the game's audio sources and plays, stops or pauses each one through its own public
 * method. The object survives scene loads through DontDestroyOnLoad, and gameplay music starts at
 * half volume.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioSource _mainMenuBG;
    public AudioSource _GamePlayBG;
    public AudioSource _LazerAlarm;
    public AudioSource _PistolFire;
    public AudioSource _engineStart;

    void Start () {
        DontDestroyOnLoad(gameObject);
        _GamePlayBG.volume = 0.5f;
    }

	void Update () {
	
	}

    public void S_PlayMainMenuBG()
    {
        _mainMenuBG.Play();
    }

    public void S_StopMainMenuBG()
    {
        _mainMenuBG.Stop();
    }

    public void S_PlayLazerAlarm()
    {
        _LazerAlarm.Play();
    }

    public void S_StopLazerAlarm()
    {
        _LazerAlarm.Stop();
    }

    public void S_Fire_Pistol()
    {
        _PistolFire.Play();
    }

    public void S_Engine_Start()
    {
        _engineStart.Play();
    }



    public void S_PlayGamePlayBG()
    {
        _GamePlayBG.Play();
    }

    public void S_PauedIngameMusic()
    {
        // Pause keeps the playback position, so S_UnPauedIngameMusic resumes from there, unlike
        // S_StopGamePlayBG.
        _GamePlayBG.Pause();
    }

    public void S_UnPauedIngameMusic()
    {
        _GamePlayBG.UnPause();
    }

    public void S_StopGamePlayBG()
    {
        _GamePlayBG.Stop();
    }
}
