/*
 * Runs the character and mode selection screen. While enabled it listens to LeanTouch swipes and
 * taps. Horizontal swipes slide the girls objects to change SelectedGirl within 0..2, and a tap on
 * the character panel records DataCentre.currentCharacter, tries an ad and switches to the mode
 * panel. On first launch an intro tween slides AnimGirs across instead, and swipes stay locked
 * until it clears DataCentre.isGameFirstTime. OnDisable unsubscribes and moves the girls back
 * off-screen.
 */
using UnityEngine;
using DG.Tweening;
using Lean.Touch;
using System.Collections;

public class LevelSelection : IMenuController
{
    public GameObject CharacterSelect;

    public GameObject ModeSelect;

    public GameObject Effect;

    public GameObject NextButton;
    public GameObject[] girls;

    public GameObject[] SelectThings;

    public GameObject DressUpMainButton;
    public GameObject MakeUpMainButton;

    public IMenuController HUD;

    public IMenuController Home;

    public GameObject[] AnimGirs;

    int SelectedGirl;

    public void PlayLevel(int levelNo)
    {
        DataCentre.CurrentLevel = levelNo;
        Singleton<MenuManager>.Instance.LoadScene(2);
    }




    /// <summary>
    /// These unsubscriptions pair with the ones in OnEnable; without them the static LeanTouch
    /// events would keep calling this menu while it is hidden. CancelInvoke drops a pending
    /// DeactiveEffect.
    /// </summary>
    void OnDisable()
    {

        LeanTouch.OnFingerSwipe -= OnSwipe;
        LeanTouch.OnFingerTap -= OnFingerTap;

        CancelInvoke();
        Effect.SetActive(false);
        DressUpMainButton.SetActive(false);
        MakeUpMainButton.SetActive(false);
        ResetGirls();
        NextButton.SetActive(false);
    }

    /// <summary>
    /// Always opens on the character panel with girl 0 selected.
    /// </summary>
    void OnEnable()
    {
        SelectedGirl = 0;
        LeanTouch.OnFingerSwipe += OnSwipe;
        LeanTouch.OnFingerTap += OnFingerTap;
        SelectMode(true);

        if (!DataCentre.isGameFirstTime)
        {
            // After ResetGirls has parked the girls at x = 1000, this slides girl 0 in from the
            // right.
            ActiveGirl(SelectedGirl);
        }
        else
        {
            StartCoroutine(GirlSelectionAnim());
        }
    }

    /// <summary>
    /// Uses real-time waits, so timeScale does not delay the intro. Every 0.75 s the next girl
    /// slides to centre while the previous one leaves to x = 1000, and the 1 s tweens overlap.
    /// Swiping unlocks only after the last step.
    /// </summary>
    IEnumerator GirlSelectionAnim()
    {
        // AnimGirs[2] is placed at x = -1000 so it enters from the left.
        AnimGirs[2].transform.localPosition = new Vector3(-1000, -68, 0);
        AnimGirs[0].transform.DOLocalMoveX(0, 1.0f);

        yield return new WaitForSecondsRealtime(0.75f);

        AnimGirs[1].transform.DOLocalMoveX(0, 1.0f);
        AnimGirs[0].transform.DOLocalMoveX(1000, 1.0f);

        yield return new WaitForSecondsRealtime(0.75f);

        AnimGirs[2].transform.DOLocalMoveX(0, 1.0f);
        AnimGirs[1].transform.DOLocalMoveX(1000, 1.0f);

        yield return new WaitForSecondsRealtime(0.75f);

        DataCentre.isGameFirstTime = false;
    }

    void ActiveGirl(int index)
    {
        girls[index].transform.DOLocalMoveX(0, 1.0f);
    }

    /// <summary>
    /// A left swipe sends the outgoing girl to x = -1000 and a right swipe sends her to x = 1000.
    /// </summary>
    void DeactiveGirl(int index, bool Swipeleft)
    {
        if (Swipeleft)
        {
            girls[index].transform.DOLocalMoveX(-1000, 1.0f);
        }
        else
        {
            girls[index].transform.DOLocalMoveX(1000, 1.0f);
        }
    }

    /// <summary>
    /// Moves all girls off-screen and swaps the character panel for the mode panel.
    /// </summary>
    public void SelectedTheGirl(int girlID)
    {
        ResetGirls();

        SelectMode(false);


    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SwitchNextMenu(Home);
        }
    }

    public void SelectMode(bool mode)
    {
        CharacterSelect.SetActive(mode);
        ModeSelect.SetActive(!mode);

    }

    /// <summary>
    /// Also resets SelectedGirl to 0, so the index agrees with every girl being off-screen.
    /// </summary>
    void ResetGirls()
    {
        SelectedGirl = 0;
        foreach (var item in girls)
        {
            item.transform.localPosition = new Vector3(1000, -68, 0);
        }
    }

    /// <summary>
    /// Only taps while the character panel is active pick the girl on screen. SelectedTheGirl then
    /// hides that panel, so later taps do nothing.
    /// </summary>
    public void OnFingerTap(LeanFinger finger)
    {
        if (finger.Tap && CharacterSelect.activeInHierarchy)
        {
            ShowInterstatial();
            DataCentre.currentCharacter = SelectedGirl;
             SelectedTheGirl(SelectedGirl);
        }
    }

    /// <summary>
    /// A swipe counts as horizontal only when |x| exceeds |y|. For example, a delta of (-120, 40)
    /// is a left swipe, which moves to the next girl. At the ends (index 2 or 0) only the clamp
    /// runs and no tween plays.
    /// </summary>
    public void OnSwipe(LeanFinger finger)
    {
        var swipe = finger.SwipeScreenDelta;
        if (swipe.x < -Mathf.Abs(swipe.y) && CharacterSelect.activeInHierarchy && !DataCentre.isGameFirstTime)
        {
           
                if (SelectedGirl != 2)
                {
                    ActiveGirl(SelectedGirl + 1);
                    DeactiveGirl(SelectedGirl, true);
                }
                SelectedGirl = Mathf.Clamp(SelectedGirl + 1, 0, 2);
        }
        if (swipe.x > Mathf.Abs(swipe.y) && !DataCentre.isGameFirstTime && CharacterSelect.activeInHierarchy)
        {
            if (SelectedGirl != 0)
            {
                ActiveGirl(SelectedGirl - 1);
                DeactiveGirl(SelectedGirl, false);
            }
            SelectedGirl = Mathf.Clamp(SelectedGirl - 1, 0, 2);
        }

        if (swipe.y < -Mathf.Abs(swipe.x))
        {

        }
        if (swipe.y > Mathf.Abs(swipe.x))
        {

        }
    }

    public void ActiveSelectThings(bool value)
    {
        foreach (var item in SelectThings)
        {
            item.SetActive(value);
        }
    }

    /// <summary>
    /// Button path that stores the character, shows Next and turns on Effect for 1 s.
    /// DeactiveEffect is called by name through Invoke, so renaming it breaks the call.
    /// </summary>
    public void SelectChacter(int character)
    {
        NextButton.SetActive(false);
        DataCentre.currentCharacter = character;
        NextButton.SetActive(true);
        Effect.SetActive(true);
        Invoke("DeactiveEffect", 1.0f);
    }

    void DeactiveEffect()
    {
        Effect.SetActive(false);
    }

    public void GamePlayMode(int v)
    {
        DataCentre.GamePlayMode = v;
    }

    /// <summary>
    /// Interstitial first, then rewarded video, which is the reverse of ShowRewardedVideo.
    /// </summary>
    public void ShowInterstatial()
    {
        if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.INTERSTATIAL))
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
        else if (Singleton<AdsManager>.Instance.IsAdAvailable(AdsManager.AdType.REWARDED_VIDEO))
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
