/*
 * Pause menu actions: resume returns to the previous menu, restart loads scene 2 and home loads
 * scene 1, each setting timeScale back to 1.
 */
using UnityEngine;

public class PauseMenu : IMenuController {



    void OnEnable()
    {
      
    }

    public void ResumeGame()
    {
        Singleton<GameManager>.Instance.LevelResume();
        Time.timeScale = 1;
        SwitchPreviousMenu();
    }

    public void RestartLevel()
    {
        Time.timeScale = 1;
        Singleton<MenuManager>.Instance.LoadScene(2);
    }

    public void GoHome()
    {
        Time.timeScale = 1;
        Singleton<MenuManager>.Instance.LoadScene(1);
    }

    void Update()
    {
        // GetKey stays true while Escape is held, so ResumeGame runs every frame until release.
        if (Input.GetKey(KeyCode.Escape))
        {
            ResumeGame();
        }
    }
}
