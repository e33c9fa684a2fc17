/*
 * Fails the mission when a Player-tagged body hits any laser: it sounds the alarm, then 2 s later
 * stops it and calls UIController.MissionFail. The guard flag is static and shared by every Lazer,
 * so only the first hit across all of them counts. Each instance's Start resets the flag to false.
 */
using UnityEngine;

public class Lazer : MonoBehaviour
{
    UIController _uicontroller;
    SoundManager _soundmanager;

    void Start ()
    {
        _b_getThePlayer = false;
        _uicontroller = FindObjectOfType<UIController>();
        _soundmanager = FindObjectOfType<SoundManager>();
    }
	
	void Update ()
    {
    }

    public static bool _b_getThePlayer = false;

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player" && !_b_getThePlayer)
        {
            Debug.Log("Level Failed");
            _soundmanager.S_PlayLazerAlarm();
            Invoke("MissionFailed", 2f);
            _b_getThePlayer = true;
        }
    }

    public void MissionFailed()
    {
        Debug.Log("lazer se mission fail hwa h");
        _soundmanager.S_StopLazerAlarm();
        _uicontroller.MissionFail();
    }
}
