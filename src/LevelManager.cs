/*
 * Resets the shared static kill counters each time the manager is enabled. Kills go back to zero,
 * and the kill target is copied from the inspector value _input_enemiesToKillThisLevel.
 */
using UnityEngine;


public class LevelManager : MonoBehaviour
{

    public static int _i_EnimiesToKillThisLevel=0;
    public UIController _uicontroller;
    public int _i_LevelNo;
    public int _input_enemiesToKillThisLevel;
    public static int _i_noOfEnemiesKilled;

    void OnEnable()
    {
        _i_noOfEnemiesKilled = 0;
        _i_EnimiesToKillThisLevel = _input_enemiesToKillThisLevel;
    }

        // Update is called once per frame
        void Update () {

	}
}
