/*
 * Makeup version of the HUD wizard. Next and Previous step a clamped index over OptionSets, and
 * each step shows one set and binds one makeup list to the shared ScrollRect. The lipstick, lip
 * glitter and eye lens lists come in two variants chosen by DataCentre.currentCharacter: character
 * 1 gets the second variant and every other value gets the first. There is no Camera or screenshot
 * step, and set changes leave the background alone.
 */
using CodeStage.AntiCheat.Storage;
using CodeStage.AntiCheat.ObscuredTypes;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.UI;

public class HudMenuMakeUp : IMenuController
{

    public GameObject gamePlay;

    public GameObject AllItems;

    [Header("2D Make Up Scroll")]

    public ScrollRect scroller;

    public RectTransform EyeShadow;

    public RectTransform EyeGlitters;

    /// <summary>
    /// Eyes/Eyes2, LipSticks/LipSticks2 and LipGlitter/LipGlitter2 are per-character pairs, and
    /// only one list of each pair is shown at a time.
    /// </summary>
    public RectTransform Eyes;
    public RectTransform Eyes2;

    public RectTransform LipSticks;
    public RectTransform LipSticks2;


    public RectTransform LipGlitter;
    public RectTransform LipGlitter2;

    public RectTransform BlushOn;


    public IMenuController PauseMenuController;
    public GameObject Camera;
    public GameObject Next;
    public GameObject Previous;
    public GameObject otherButtons;

    public GameObject[] OptionSets;

    int currentActiveSet;

    string screenShotPath;


    /// <summary>
    /// Each time the HUD is shown it restarts at set 0 with Previous hidden and Next visible.
    /// </summary>
    void OnEnable()
    {
        otherButtons.SetActive(false);
        AllItems.SetActive(true);

        setPreviousMenu(null);

        gamePlay.SetActive(true);

        currentActiveSet = 0;
        Next.SetActive(true);
        Previous.SetActive(false);
        ActivateSet(currentActiveSet);
    }

    /// <summary>
    /// DeactiveAll hides all nine lists first, so the chosen list is the only one visible and bound
    /// to the scroller.
    /// </summary>
    public void _activeRect(RectTransform rect)
    {
        DeactiveAll();

        scroller.content = rect;
        rect.gameObject.SetActive(true);


    }

    /// <summary>
    /// Button handler. For example, currentCharacter 1 opens LipSticks2, while 0 or 2 opens
    /// LipSticks.
    /// </summary>
    public void _activeLipStick()
    {
        if (DataCentre.currentCharacter == 1)
        {
            _activeRect(LipSticks2);
        }
        else
        {
            _activeRect(LipSticks);
        }
    }

    /// <summary>
    /// Eye lens lists are opened only through this handler, since ActiveSetINVOKE never picks them.
    /// </summary>
    public void _activeEyesLens()
    {
        if (DataCentre.currentCharacter == 1)
        {
            _activeRect(Eyes2);
        }
        else
        {
            _activeRect(Eyes);
        }
    }

    public void _activeLipGlitters()
    {
        if (DataCentre.currentCharacter == 1)
        {
            _activeRect(LipGlitter2);
        }
        else
        {
            _activeRect(LipGlitter);
        }
    }

    void DeactiveAll()
    {
        EyeShadow.gameObject.SetActive(false);
        EyeGlitters.gameObject.SetActive(false);
        Eyes.gameObject.SetActive(false);
        Eyes2.gameObject.SetActive(false);

        LipSticks.gameObject.SetActive(false);
        LipSticks2.gameObject.SetActive(false);
        LipGlitter.gameObject.SetActive(false);

        LipGlitter2.gameObject.SetActive(false);
        BlushOn.gameObject.SetActive(false);
    }


    public void NextSet()
    {
        // The clamp stops at the last index, and Next is hidden there, so the wizard cannot move
        // past the final set.
        currentActiveSet = Mathf.Clamp(currentActiveSet + 1, 0, OptionSets.Length - 1);
        Next.SetActive(true);
        Previous.SetActive(true);
        if (currentActiveSet == OptionSets.Length - 1)
        {
            Next.SetActive(false);
        }

        ActivateSet(currentActiveSet);
    }

    public void PreviousSet()
    {
        // At index 0 the clamp holds the value and Previous is hidden again.
        currentActiveSet = Mathf.Clamp(currentActiveSet - 1, 0, OptionSets.Length - 1);
        Next.SetActive(true);
        Previous.SetActive(true);
        if (currentActiveSet == 0)
        {
            Previous.SetActive(false);
        }

        ActivateSet(currentActiveSet);
    }


    /// <summary>
    /// Hides every set, then shows OptionSets[val]. The clamping in NextSet and PreviousSet keeps
    /// val in range.
    /// </summary>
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
    /// 0 opens EyeShadow, 1 opens the character's lipstick list and 2 opens the character's lip
    /// glitter list. Higher indices keep whatever list is already bound.
    /// </summary>
    void ActiveSetINVOKE()
    {
        if (currentActiveSet == 0)
        {
            _activeRect(EyeShadow);
        }
        else if (currentActiveSet == 1)
        {
            if (DataCentre.currentCharacter == 1)
            {
                _activeRect(LipSticks2);
            }
            else
            {
                _activeRect(LipSticks);
            }
        }
        else if (currentActiveSet == 2)
        {
            if (DataCentre.currentCharacter == 1)
            {
                _activeRect(LipGlitter2);
            }
            else
            {
                _activeRect(LipGlitter);
            }
        }
    }

    public override void OnLevelResume()
    {
    }

    public override void OnLevelStart()
    {
    }

    /// <summary>
    /// Notifies GameManager and freezes scaled time before switching to the pause menu.
    /// </summary>
    public void GamePause()
    {
        Singleton<GameManager>.Instance.LevelPaused();
        Time.timeScale = 0;
        SwitchNextMenu(PauseMenuController);
    }

    public void GoBack()
    {
    }



    /// <summary>
    /// Rewarded video is tried first and an interstitial is the fallback. Nothing is shown when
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
