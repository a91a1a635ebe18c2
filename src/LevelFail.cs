/*
 * Failure menu. Retry reloads scene 2 and home loads scene 1; the enable and update hooks do
 * nothing.
 */
using CodeStage.AntiCheat.Storage;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class LevelFail : IMenuController {

    void OnEnable()
    {
        
    }

    void Update()
    {
      

    }

    public void LevelRestart()
    {
        Singleton<MenuManager>.Instance.LoadScene(2);
    }

    public void GoHome()
    {
        Singleton<MenuManager>.Instance.LoadScene(1);
    }


}
