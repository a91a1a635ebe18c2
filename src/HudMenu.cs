/*
 * Drives the dress-up HUD as a stepped wizard over OptionSets. Next and Previous move a clamped
 * index, and ActivateSet shows the matching set, binds one item list to the shared ScrollRect and
 * asks GamePlay to switch the background. Reaching the last set shows the Camera button.
 * TakeScreenShot hides the items, captures the screen and reveals the share buttons, and Share
 * later waits for the file before passing it to NativeShare.
 */
using CodeStage.AntiCheat.Storage;
using CodeStage.AntiCheat.ObscuredTypes;
using Firebase.Analytics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;
using System.IO;

public class HudMenu : IMenuController
{
    public GameObject gamePlay;

    public GameObject AllItems;

    [Header("2D Make Up Scroll")]
    public ScrollRect scroller;

    public RectTransform Dress;
    public RectTransform Shoes;
    public RectTransform Hair;
    public RectTransform Glasses;
    public RectTransform Bags;
    public RectTransform Jewellery;
    public RectTransform Bracelets;
    public RectTransform Backgrounds;

    public IMenuController PauseMenuController;
    public GameObject Camera;
    public GameObject Next;
    public GameObject Previous;
    public GameObject otherButtons;

    /// <summary>
    /// The order of OptionSets must match the index cases in ActiveSetINVOKE, and the index is also
    /// passed to GamePlay.ChangeBackground.
    /// </summary>
    public GameObject[] OptionSets;

    int currentActiveSet;

    /// <summary>
    /// Filled by ShareScreenshotWithText and read by Share, so Share relies on a capture having
    /// been requested first.
    /// </summary>
    string screenShotPath;

    /// <summary>
    /// Each time the HUD is shown it returns to set 0 with the items visible. Previous, Camera and
    /// the share buttons are hidden.
    /// </summary>
    void OnEnable()
    {
        otherButtons.SetActive(false);
        AllItems.SetActive(true);


        Camera.SetActive(false);
        Next.SetActive(true);
        Previous.SetActive(false);

        setPreviousMenu(null);

        gamePlay.SetActive(true);

        currentActiveSet = 0;

        ActivateSet(currentActiveSet);
    }


    /// <summary>
    /// DeactiveAll hides all eight lists before the chosen one is shown, so only one list is
    /// visible and bound as the ScrollRect content.
    /// </summary>
    public void _activeRect(RectTransform rect)
    {
        DeactiveAll();

        scroller.content = rect;
        rect.gameObject.SetActive(true);
    }

    void DeactiveAll()
    {
        Dress.gameObject.SetActive(false);
        Shoes.gameObject.SetActive(false);
        Hair.gameObject.SetActive(false);
        Glasses.gameObject.SetActive(false);
        Bags.gameObject.SetActive(false);
        Jewellery.gameObject.SetActive(false);
        Bracelets.gameObject.SetActive(false);
        Backgrounds.gameObject.SetActive(false);
    }

    public void NextSet()
    {
        Singleton<GameManager>.Instance.PlayButtonClick();
        // The clamp keeps the index in 0..Length-1. For example, with 4 sets, pressing Next at
        // index 3 leaves it at 3.
        currentActiveSet = Mathf.Clamp(currentActiveSet + 1, 0, OptionSets.Length - 1);

        Next.SetActive(true);
        Previous.SetActive(true);
        Camera.SetActive(false);
        // On the last set Next is hidden and Camera appears, which ends the wizard.
        if (currentActiveSet == OptionSets.Length - 1)
        {
            Next.SetActive(false);
            Camera.SetActive(true);
        }

        ActivateSet(currentActiveSet);
    }

    public void PreviousSet()
    {
        Singleton<GameManager>.Instance.PlayButtonClick();
        currentActiveSet = Mathf.Clamp(currentActiveSet - 1, 0, OptionSets.Length - 1);

        Next.SetActive(true);
        Previous.SetActive(true);
        Camera.SetActive(false);
        if (currentActiveSet == 0)
        {
            Previous.SetActive(false);
        }

        ActivateSet(currentActiveSet);
    }

    void ActivateSet(int val)
    {
        foreach (var item in OptionSets)
        {
            item.SetActive(false);
        }
        if (OptionSets != null)
        {
            OptionSets[val].SetActive(true);
        }

        ActiveSetINVOKE();
    }

    /// <summary>
    /// Maps the index to a list: 0 is Dress, 1 is Hair, 2 is Bags, 3 is Bracelets. Any other index
    /// keeps the current list, but the background changes for every index.
    /// </summary>
    void ActiveSetINVOKE()
    {
        if (currentActiveSet == 0)
        {
            _activeRect(Dress);
        }
        else if (currentActiveSet == 1)
        {
            _activeRect(Hair);
        }
        else if (currentActiveSet == 2)
        {
            _activeRect(Bags);
        }
        else if (currentActiveSet == 3)
        {
            _activeRect(Bracelets);

        }
        FindObjectOfType<GamePlay>().ChangeBackground(currentActiveSet);

    }

    public override void OnLevelResume()
    {
    }

    public override void OnLevelStart()
    {
    }

    /// <summary>
    /// Notifies GameManager, then sets timeScale to 0, which stops deltaTime-driven motion and
    /// scaled-time waits, before switching to the pause menu.
    /// </summary>
    public void GamePause()
    {
        Singleton<GameManager>.Instance.LevelPaused();
        Time.timeScale = 0;
        SwitchNextMenu(PauseMenuController);
    }

    /// <summary>
    /// AllItems is hidden in the same frame as the capture request, so the item panels are left out
    /// of the shot.
    /// </summary>
    public void TakeScreenShot()
    {
        AllItems.SetActive(false);
        ShareScreenshotWithText("Done It!");

    }

    public void GoBack()
    {
    }

    public void ShareScreenshotWithText(string text)
    {
        screenShotPath = Path.Combine(Application.persistentDataPath, "screenshot.png");
        // The capture is written at the end of the frame, so the file may not exist yet when this
        // returns. delayedShare polls for it.
        Application.CaptureScreenshot("screenshot.png");
        print(Application.dataPath + " " + Application.persistentDataPath);
        FindObjectOfType<GamePlay>().ScreenShotEffect();


        AllItems.SetActive(false);

        otherButtons.SetActive(true);



    }

    public void Share(string text)
    {
        StartCoroutine(delayedShare(screenShotPath, text));
    }

    /// <summary>
    /// Checks every 0.05 s until the capture file exists, then shares it as a PNG with the text
    /// plus DataCentre.GAME_URL. Scaled-time waits halt while timeScale is 0.
    /// </summary>
    IEnumerator delayedShare(string screenShotPath, string text)
    {

        while (!File.Exists(screenShotPath))
        {
            yield return new WaitForSeconds(0.05f);
        }

        NativeShare.Share(text+ " " + DataCentre.GAME_URL, screenShotPath, "", "", "image/png", true, "");
    }

    /// <summary>
    /// Tries a rewarded video first and falls back to an interstitial. It shows nothing when
    /// neither is available.
    /// </summary>
    public void ShowInterstatial()
    {
        if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO))
        {
            Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, r =>
            {
                if (r)
                {

                }
                else
                {

                }
            });
        }
        else if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.INTERSTATIAL))
        {
            Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.INTERSTATIAL, r =>
            {
                if (r)
                {

                }
                else
                {

                }
            });
        }
    }

    public void ShowRewardedVideo()
    {
        if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO))
        {
            Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.REWARDED_VIDEO, r =>
            {
                if (r)
                {

                }
                else
                {

                }
            });
        }
        else if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.INTERSTATIAL))
        {
            Singleton<AdsManager>.Instance.ShowAd(AdsManager.AdType.INTERSTATIAL, r =>
            {
                if (r)
                {

                }
                else
                {

                }
            });
        }
    }

}
