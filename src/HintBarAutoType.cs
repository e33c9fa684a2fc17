/*
 * Types a hint into a UI Text one character at a time and closes the hint when Return is pressed.
 * Closing tells UIController the hint bar is gone, optionally opens a follow-up panel and destroys
 * this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HintBarAutoType : MonoBehaviour {

    public Text _t_txt;
    public string story;

    public GameObject _go_okButton;

    public GameObject _nextPanel;

    public Font myNewFont;
    private LevelManager _levelManager;
    private UIController _uiController;

    void Update() {
        if (Input.GetKey(KeyCode.Return)) {
            HintReadComplete();
        } 
    }
    void Start () {

        // WaitForSeconds follows scaled time, so time is resumed here or the typing would stall at
        // a scale of zero.
        Time.timeScale = 1;
        _t_txt.font = myNewFont;
        _t_txt.color = new Color(0.89411764705882352941176470588235f, 0.89411764705882352941176470588235f, 0.89411764705882352941176470588235f, 1);
        _t_txt.fontSize = 53;

        _t_txt.text = "";

        StartCoroutine("PlayTextw");

        _levelManager = FindObjectOfType(typeof(LevelManager)) as LevelManager;
        _uiController = FindObjectOfType(typeof(UIController)) as UIController;
        _uiController.HintBarPanel_Activating();
    }

    IEnumerator PlayTextw()
    {
        OpeningokButton();
        foreach (char c in story)
        {
            _t_txt.text += c;
            // The delay applies per character, so a 20-character story takes 20 times
            // TYPEWRITTER_TIME to finish.
            yield return new WaitForSeconds(ConstantsCustom.TYPEWRITTER_TIME);
        }
        OpeningokButton();
    }

    public void OpeningokButton()
    {
        _go_okButton.SetActive(true);
    }


    public void HintReadComplete()
    {
        _uiController.HintBarPanel_DeActivating();
        if (_nextPanel != null)
        {
            _nextPanel.SetActive(true);
        }
        Destroy(gameObject);
    }
}
