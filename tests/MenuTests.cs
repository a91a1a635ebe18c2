/*
 * Walks the splash and main menu scenes. Play.Run sends clicks, keys, waits and swipes given as
 * start and end screen points, and returns the printed output that some tests search for calls
 * such as OpenURL or Advertisement.Show. The carousel tests read each girl's x position, where 0
 * is centred and 1000 or -1000 are the neighbouring slots. DataCentre fields and
 * Application.quitRequested are static, so tests set or reset them themselves.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashFillsTheBarAndLoadsTheMenuAfterFiveSeconds()
    {
        Play.Scene(0);
        Play.Run("wait 2");
        // A fill of 0.4 after 2 seconds matches a bar filling evenly over 5 seconds. The scene is
        // still 0 at 4.9 seconds and 1 by 5.1.
        Assert.Equal(0.4, Play.Get<Image>("FillLoading").fillAmount, 2);
        Play.Run("wait 2.9");
        Assert.Equal(0, SceneManager.loadedSceneIndex);
        Play.Run("wait 0.2");
        Assert.Equal(1, SceneManager.loadedSceneIndex);
    }

    [Fact]
    public void MainMenuShowsTheExitBoxOpensPagesAndQuits()
    {
        Play.Scene(1);
        Play.Run("key Escape");
        Assert.True(Play.Shown("ExitO"));
        // The click sound is checked through its printed AudioSource.Play line.
        Assert.Contains("AudioSource.Play: ClickSound", Play.Run("click Home NoExit"));
        Assert.False(Play.Shown("ExitO"));
        Assert.Contains("OpenURL: " + DataCentre.GAME_URL, Play.Run("click Home OpenRateUs"));
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", Play.Run("click Home OpenMoreGames"));
        Play.Run("click Home Exit");
        Assert.True(Application.quitRequested);
        // The quit flag is static and is cleared so that later tests do not start with it set.
        Application.quitRequested = false;
    }

    [Fact]
    public void MenusSwitchBothWaysRunningTheirOnEnableAndOnDisable()
    {
        Play.Scene(1);
        // The tap opens ModeSelect and hides Home. Escape returns to Home and deactivates
        // LevelSelection.
        Play.Run("click Home SwitchNextMenu LevelSelection", "touch 1 1 1 1");
        Assert.False(Play.Shown("Home"));
        Assert.True(Play.Shown("ModeSelect"));
        Play.Run("key Escape");
        Assert.True(Play.Shown("Home"));
        Assert.False(Play.Find("LevelSelection").activeSelf);
        // Its OnDisable let go of the touch events, and its OnEnable starts at the carousel again.
        Assert.DoesNotContain("Advertisement", Play.Run("touch 1 1 1 1"));
        Play.Run("click Home SwitchNextMenu LevelSelection");
        Assert.True(Play.Shown("CharacterSelect"));
    }

    [Fact]
    public void CarouselPlaysTheIntroThenSwipesMoveBetweenTheGirls()
    {
        DataCentre.isGameFirstTime = true;
        Play.Scene(1);
        // With isGameFirstTime set, the first swipe plays the intro, which ends with IntroGirl2
        // centred and clears the flag. The swipe runs from x 600 to x 200, a move to the left.
        Play.Run("click Home SwitchNextMenu LevelSelection", "touch 600 400 200 400", "wait 2.5");
        Assert.False(DataCentre.isGameFirstTime);
        Assert.Equal(0, X("IntroGirl2"));
        Assert.Equal(1000, X("IntroGirl1"));
        Assert.Equal(1000, X("Girl1"));
        // A leftward swipe centres the next girl and moves the previous one to -1000. A rightward
        // swipe reverses this.
        Play.Run("touch 600 400 200 400", "wait 1");
        Assert.Equal(0, X("Girl1"));
        Assert.Equal(-1000, X("Girl0"));
        Play.Run("touch 200 400 600 400", "wait 1");
        Assert.Equal(0, X("Girl0"));
        Assert.Equal(1000, X("Girl1"));
    }

    [Fact]
    public void CarouselStopsAtItsEndsAndIgnoresVerticalSwipes()
    {
        DataCentre.isGameFirstTime = false;
        Play.Scene(1);
        // A rightward swipe at Girl0 and a vertical swipe from y 400 to y 100 leave the carousel
        // where it was.
        Play.Run("click Home SwitchNextMenu LevelSelection", "touch 200 400 600 400", "touch 600 400 600 100", "wait 1");
        Assert.Equal(0, X("Girl0"));
        Assert.Equal(1000, X("Girl1"));
        // Three leftward swipes from Girl0 end on Girl2, and the tap then records index 2.
        Play.Run("touch 600 400 200 400", "touch 600 400 200 400", "touch 600 400 200 400", "wait 1");
        Assert.Equal(0, X("Girl2"));
        Play.Run("touch 1 1 1 1");
        Assert.Equal(2, DataCentre.currentCharacter);
    }

    [Fact]
    public void TapPicksTheCentredGirlAndOpensModeSelect()
    {
        DataCentre.isGameFirstTime = false;
        Play.Scene(1);
        Play.Run("click Home SwitchNextMenu LevelSelection", "touch 600 400 200 400");
        // After one leftward swipe, a tap picks Girl1, prints a video ad call and hides
        // CharacterSelect.
        Assert.Contains("Advertisement.Show: video", Play.Run("touch 5 5 5 5"));
        Assert.Equal(1, DataCentre.currentCharacter);
        Assert.False(Play.Shown("CharacterSelect"));
        // The words after each method name are its argument.
        Play.Run("click LevelSelection SelectChacter 2", "click LevelSelection GamePlayMode 1", "click LevelSelection ActiveSelectThings true");
        Assert.Equal(2, DataCentre.currentCharacter);
        Assert.Equal(1, DataCentre.GamePlayMode);
        Assert.True(Play.Shown("NextButton") && Play.Shown("Effect") && Play.Shown("SelectThing1"));
        Play.Run("wait 1");
        Assert.False(Play.Shown("Effect"));
    }

    [Fact]
    public void PlayLevelLoadsTheGameWithThatLevelStarted()
    {
        Play.Level(4);
        Assert.Equal(4, DataCentre.CurrentLevel);
        // Scene index 2 is the game scene. Only the chosen level's object is active, and the
        // briefing is shown.
        Assert.Equal(2, SceneManager.loadedSceneIndex);
        Assert.True(Play.Shown("Level4") && Play.Shown("Breifing"));
        Assert.False(Play.Shown("Level3") || Play.Shown("Level5"));
    }

    [Fact]
    public void AdButtonsShowTheirPreferredKind()
    {
        Play.Level(2);
        // Both buttons are expected to print a rewardedVideo show call.
        Assert.Contains("Show: rewardedVideo", Play.Run("click Level2 ShowInterstatial"));
        Assert.Contains("Show: rewardedVideo", Play.Run("click MakeUpGirls ShowRewardedVideo"));
    }

    [Fact]
    public void LoadingMenuReportsTheLevelLoadedWhenItCloses()
    {
        Play.Scene(1);
        // OnLevelLoaded is printed when the Loading menu is left, not when it opens.
        Assert.DoesNotContain("OnLevelLoaded", Play.Run("click Home SwitchNextMenu Loading"));
        Assert.Contains("OnLevelLoaded", Play.Run("click Loading SwitchNextMenu Home"));
    }

    static double X(string name)
    {
        // Rounding to two places lets slid positions be compared with exact values.
        return Math.Round(Play.Find(name).transform.localPosition.x, 2);
    }
}
