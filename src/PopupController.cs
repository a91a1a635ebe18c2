/*
 * Shows an instruction popup that freezes time and types its text one character at a time;
 * DisablePopup stops the typing, restores time and hides the popup.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class PopupController : GameController {
    public Text InstructionPopupText;
    public GameObject GOtoActivate;
    public GameObject FUllBG;

    string Instruction;
    bool isPaused;
   
 
    public void ActivatePopup(string instruction)
    {
        Time.timeScale = 0;
        Instruction = instruction;
        // Cleared before typing so the coroutine builds the new text from empty.
        InstructionPopupText.text = string.Empty;
       
        StartCoroutine(ShowText());
        GOtoActivate.SetActive(true);
        FUllBG.SetActive(true);
    }

    public void DisablePopup()
    {
        // Stops the typing so that it cannot go on into this or the next popup's text.
        StopAllCoroutines();
        Time.timeScale = 1;
        InstructionPopupText.text = string.Empty;
        FUllBG.SetActive(false);
        GOtoActivate.SetActive(false);
    }

    IEnumerator ShowText()
    {
        foreach(char c in Instruction)
        {
            InstructionPopupText.text += c;
            // A real-time wait is needed because ActivatePopup set timeScale to 0; each character
            // takes 0.05 seconds, so 40 characters take two seconds.
            yield return new WaitForSecondsRealtime(0.05f);
        }
    }

    public override void OnLevelRestart()
    {
        StopAllCoroutines();
        DisablePopup();
    }

    public override void OnLevelPaused()
    {
        isPaused = true;
    }

    public override void OnLevelResume()
    {
        isPaused = false;
    }

    void ShowScript()
    {
        
    }
}
