/*
 * Main menu. Escape opens the ExitO confirmation, whose buttons quit or close it. Other buttons
 * open DataCentre.GAME_URL or the developer's store listing, each after a click sound.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuController : IMenuController {

    public GameObject ExitO;

    void Start () {
       
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitO.SetActive(true);
        }
    }

    public void OpenRateUs()
    {
        Singleton<GameManager>.Instance.PlayButtonClick();
        Application.OpenURL(DataCentre.GAME_URL);
    }

    public void OpenMoreGames()
    {
        Singleton<GameManager>.Instance.PlayButtonClick();

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

   
    public void NoAds()
    {
    }

    /// <summary>
    /// Application.Quit has no effect inside the editor.
    /// </summary>
    public void Exit()
    {
        Application.Quit();
    }

    public void NoExit()
    {
        Singleton<GameManager>.Instance.PlayButtonClick();
        ExitO.SetActive(false);
    }
}
