/*
 * Drives the game scene through level flow. Play.Level starts a level from the main menu, Play.Run
 * sends clicks, keys and waits, and the assertions read Time.timeScale, which objects are active,
 * and DataCentre values. Most timing checks wait just short of a deadline and then just past it.
 * DataCentre fields and Time.timeScale are static and carry from one test to the next, so a test
 * that depends on them sets them before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void PauseStopsTimeAndResumeOrEscapeBringsBackTheHud()
    {
        Play.Level(1);
        // Pausing is expected to freeze time, make Box1's rigidbody kinematic and swap the Level1
        // HUD for PauseMenu. Resuming undoes all three.
        Play.Run("click Level1 GamePause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shown("PauseMenu") && Play.Get<Rigidbody>("Box1").isKinematic);
        Assert.False(Play.Shown("Level1"));
        Play.Run("click PauseMenu ResumeGame");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.Shown("Level1"));
        Assert.False(Play.Shown("PauseMenu") || Play.Get<Rigidbody>("Box1").isKinematic);
        Play.Run("click Level1 GamePause", "key Escape");
        Assert.True(Play.Shown("Level1"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseMenuRestartsTheLevelOrGoesHome()
    {
        Play.Level(2);
        // The HUD reference is taken before the restart. Afterwards it compares equal to null, as
        // a destroyed Unity object does, while a new Level2 is shown.
        GameObject hud = Play.Find("Level2");
        Play.Run("click Level2 GamePause", "click PauseMenu RestartLevel");
        Assert.True(hud == null && Play.Shown("Level2"));
        Assert.Equal(1, Time.timeScale);
        Play.Run("click Level2 GamePause", "click PauseMenu GoHome");
        // Scene index 1 is the main menu scene that Play.Level loads first. GoHome must also set
        // time back to 1 after the pause.
        Assert.Equal(1, SceneManager.loadedSceneIndex);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MissionWaitsForTheBriefingAndTheLastKillCompletesItLater()
    {
        // The flag is cleared first, so the later true can only come from completing level 3.
        DataCentre.UnlockLevels[3] = false;
        Play.Level(3);
        // Two seconds on the briefing leave time frozen and TotalTime at 30. The mission clock
        // starts only after FinishBreifing.
        Play.Run("wait 2");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(30, Play.Get<Level>("Level3").TotalTime);
        // Three kills end the mission, and the completion screen is expected between 2.4 and 2.6
        // seconds later.
        Play.Run("click Level3 FinishBreifing", "click Level3 TriggerKill", "click Level3 TriggerKill", "click Level3 TriggerKill", "wait 2.4");
        Assert.False(Play.Shown("LevelComplete") || Play.Shown("Breifing"));
        Play.Run("wait 0.2");
        Assert.True(Play.Shown("LevelComplete") && DataCentre.UnlockLevels[3]);
    }

    [Fact]
    public void MissionFailsWhenTimeRunsOut()
    {
        Play.Level(3);
        // One kill leaves the mission open. At 29.5 of the 30 seconds the fail screen is still
        // hidden, and by 31.5 it is shown.
        Play.Run("click Level3 FinishBreifing", "click Level3 TriggerKill", "wait 29.5");
        Assert.False(Play.Shown("LevelFail"));
        Play.Run("wait 2");
        Assert.True(Play.Shown("LevelFail"));
    }

    [Fact]
    public void KillsThatFinishBeforeTheTimeWinWhileTheCompletionIsPending()
    {
        Play.Level(3);
        // With 2 seconds on the clock, the 3-second wait runs past the limit while the completion
        // is still pending, yet the kills still count as a win.
        Play.Get<Level>("Level3").TotalTime = 2;
        Play.Run("click Level3 FinishBreifing", "click Level3 TriggerKill", "click Level3 TriggerKill", "click Level3 TriggerKill", "wait 3");
        Assert.True(Play.Shown("LevelComplete"));
        Assert.False(Play.Shown("LevelFail"));
    }

    [Fact]
    public void PauseHoldsTheMissionTimerAndTheTaskCountdown()
    {
        Play.Level(3);
        // Entering TaskZone starts the task countdown. Five paused seconds must leave TotalTime at
        // 30 and the label at 3.
        Play.Run("click Level3 FinishBreifing", "enter TaskZone Player", "click GameManager LevelPaused", "wait 5");
        Assert.Equal(30, Play.Get<Level>("Level3").TotalTime);
        Assert.Equal("3", Play.Get<Text>("TaskLabel").text);
        Play.Run("click GameManager LevelResume", "wait 3.1");
        Assert.True(Play.Shown("LevelComplete"));
        Assert.True(Play.Get<Level>("Level3").TotalTime < 30);
    }

    [Fact]
    public void TimeAttackCountsDownAndHoldsWhilePaused()
    {
        Play.Level(10);
        Assert.Equal("01 : 40", Timer());
        Play.Run("wait 1");
        Assert.Equal("01 : 39", Timer());
        Play.Run("click GameManager LevelPaused", "wait 3");
        Assert.Equal("01 : 39", Timer());
        // Waiting 1.1 seconds rather than 1 lets the countdown cross the next whole second after
        // resuming.
        Play.Run("click GameManager LevelResume", "wait 1.1");
        Assert.Equal("01 : 38", Timer());
    }

    [Fact]
    public void TimeAttackStopsOnCompleteFailsAtZeroAndStartsAgainOnRevive()
    {
        Play.Level(10);
        // LevelComplete stops the countdown, so it still reads 01 : 40 two seconds later.
        Play.Run("click GameManager LevelComplete", "wait 2");
        Assert.Equal("01 : 40", Timer());
        Play.Run("click GameManager LevelRevive", "wait 1");
        Assert.Equal("01 : 39", Timer());
        // One second left plus a 1.1-second wait takes the clock to 00 : 00 and shows the fail
        // screen.
        Play.Get<LevelTimeAttack>("Level10").timeLeft = 1;
        Play.Run("wait 1.1");
        Assert.Equal("00 : 00", Timer());
        Assert.True(Play.Shown("LevelFail"));
    }

    [Fact]
    public void LevelCompleteAddsBonusTimesLevelToTheCoinsAndShowsIt()
    {
        Play.Level(3);
        int coins = DataCentre.Coins;
        Play.Run("click GameManager LevelComplete");
        int bonus = int.Parse(Play.Get<Text>("Bonus").text);
        Assert.Equal(coins + bonus, DataCentre.Coins);
        // For level 3 the bonus is a multiple of 3 from 300 to 1497, that is, a base of 100 to 499
        // times the level.
        Assert.True(bonus % 3 == 0 && bonus >= 300 && bonus <= 1497);
        Play.Run("click LevelComplete NextLevel");
        Assert.True(Play.Shown("Level4"));
    }

    [Fact]
    public void LevelCompleteStaysWithinTenLevelsAndShowsAnEffectEveryOtherTime()
    {
        Play.Level(10);
        // Resetting the counter fixes where the alternation starts: this completion shows confetti
        // and the next one does not.
        DataCentre.SoundCounter = 0;
        Play.Run("click GameManager LevelComplete");
        Assert.True(Play.Shown("Confetti0") || Play.Shown("Confetti1"));
        Play.Run("click LevelComplete NextLevel", "click GameManager LevelComplete");
        Assert.Equal(10, DataCentre.CurrentLevel);
        Assert.True(Play.Shown("Level10"));
        Assert.False(Play.Shown("Confetti0") || Play.Shown("Confetti1"));
        Play.Run("click LevelComplete GoHome");
        Assert.Equal(1, SceneManager.loadedSceneIndex);
    }

    [Fact]
    public void LevelFailSlidesInRewindsWhenHiddenAndOffersRestartAndHome()
    {
        Play.Level(1);
        Play.Run("click GameManager LevelFailed", "wait 0.5");
        Transform fail = Play.Find("LevelFail").transform;
        // The last argument is the decimal precision. After 0.5 seconds the panel has slid to y 0.
        Assert.Equal(0, fail.localPosition.y, 1);
        Play.Run("click LevelFail LevelRestart");
        // Hiding it through LevelRestart puts the panel back at y -800, ready to slide in again.
        Assert.Equal(-800, fail.localPosition.y, 1);
        Assert.True(Play.Shown("Level1"));
        Play.Run("click GameManager LevelFailed", "click LevelFail GoHome");
        Assert.Equal(1, SceneManager.loadedSceneIndex);
    }

    [Fact]
    public void PopupFreezesTheGameAndTypesItsTextInRealTime()
    {
        Play.Level(1);
        // The text after the method name is the message. Time stops at once, yet the first letter
        // is already typed, and one wait second types the rest.
        Play.Run("click Popup ActivatePopup Find the key");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shown("PopupWindow") && Play.Shown("PopupBackground"));
        Assert.Equal("F", Play.Get<Text>("PopupText").text);
        Play.Run("wait 1");
        Assert.Equal("Find the key", Play.Get<Text>("PopupText").text);
        Play.Run("click Popup DisablePopup");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Shown("PopupWindow") || Play.Shown("PopupBackground"));
        // Closing stops the typing, so that it can't run on into the next popup.
        Play.Run("click Popup ActivatePopup Hello", "click Popup DisablePopup", "click Popup ActivatePopup Hi", "wait 1");
        Assert.Equal("Hi", Play.Get<Text>("PopupText").text);
        // A restart stops the typing, so that it can't fill the closed popup again.
        Play.Run("click Popup ActivatePopup Hello", "click GameManager LevelRestart", "wait 1");
        Assert.Equal("", Play.Get<Text>("PopupText").text);
    }

    /// <summary>
    /// Reads the text of the time attack clock label.
    /// </summary>
    static string Timer()
    {
        return Play.Get<Text>("Timer").text;
    }
}
