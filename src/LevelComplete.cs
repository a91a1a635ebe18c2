/*
 * On showing, adds a random bonus scaled by the current level to DataCentre.Coins and displays it.
 * The buttons reload scene 2 to replay or advance, or load scene 1 to go home.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;
#pragma warning disable 618
using UnityEngine.Advertisements;
#pragma warning restore 618
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;
using UnityEngine.UI;

public class LevelComplete : IMenuController {

    public Text levelCompleteBonus;

    void OnEnable()
    {
        // Integer Random.Range excludes its maximum, so the bonus is 100..499. At level 3, a roll
        // of 200 awards and shows 600.
        int bonus = UnityEngine.Random.Range(100, 500);
        DataCentre.Coins += bonus*DataCentre.CurrentLevel;
        levelCompleteBonus.text = (bonus * DataCentre.CurrentLevel).ToString();

    }

    public void LevelResart()
    {
        Singleton<MenuManager>.Instance.LoadScene(2);
    }

    public void NextLevel()
    {
        // Advancing is capped at level 10, after which Next replays level 10.
        DataCentre.CurrentLevel = Mathf.Clamp(DataCentre.CurrentLevel + 1, 1, 10);
        Singleton<MenuManager>.Instance.LoadScene(2);
    }

    public void GoHome()
    {
        Singleton<MenuManager>.Instance.LoadScene(1);
    }

    void Update()
    {
       

    }
}
