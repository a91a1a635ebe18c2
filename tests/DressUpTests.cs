/*
 * xUnit tests that start the dress-up and make-up levels with Play.Level and drive them through
 * the Play helper's string commands. They check which objects are shown, the codes GamePlay and
 * DataCentre hold, the screenshot file on disk and the logged share line. Each test opens with a
 * Play.Level call and calls it again to change level or girl. One test sets
 * DataCentre.Girl1MakeCode before loading and reads it back after leaving through the pause menu.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DressUpTests
{
    [Fact]
    public void DressingShowsTheItemRecordsItAndPlaysTheEffect()
    {
        Play.Level(1);
        Play.Run("click DressUpGirl ChangeDress 2");
        Assert.True(Play.Shown("Dress2"));
        Assert.False(Play.Shown("Dress0"));
        Assert.Equal(2, Play.Get<GamePlay>("DressUpGirl").CharacterCode[0]);
        Assert.True(Play.Shown("ChangeEffect"));
        // The change effect is expected to be shown at once and gone after one second of waiting.
        Play.Run("wait 1");
        Assert.False(Play.Shown("ChangeEffect"));
    }

    [Fact]
    public void OutOfRangeIdsHideTheWholeKindAndRecordNothing()
    {
        Play.Level(1);
        Play.Run("click DressUpGirl ChangeShoes 1", "click DressUpGirl ChangeShoes 3", "click DressUpGirl ChangeShoes -1");
        // Ids 3 and -1 lie outside Shoes0 to Shoes2, and each is expected to hide every shoe.
        // CharacterCode[1] is expected to keep 1, the last id that was in range.
        Assert.False(Play.Shown("Shoes0") || Play.Shown("Shoes1") || Play.Shown("Shoes2"));
        Assert.Equal(1, Play.Get<GamePlay>("DressUpGirl").CharacterCode[1]);
    }

    [Fact]
    public void EachGirlKeepsHerLookForHerNextVisit()
    {
        Play.Level(1, 1);
        Play.Run("click DressUpGirl ChangeBag 2", "click Level1 GamePause", "click PauseMenu GoHome");
        // Girl 1's bag change must not show on girl 2, and it must come back when girl 1 is loaded
        // again.
        Play.Level(1, 2);
        Assert.False(Play.Shown("Bag2"));
        Play.Level(1, 1);
        Assert.True(Play.Shown("Bag2") && Play.Shown("Character1"));
    }

    [Fact]
    public void HudStepsThroughTheOptionSetsWithTheirListsAndBackgrounds()
    {
        Play.Level(1);
        Play.Run("click Level1 NextSet");
        Assert.True(Play.Shown("Set1") && Play.Shown("HairList") && Play.Shown("Background1"));
        Assert.False(Play.Shown("Set0") || Play.Shown("DressList") || Play.Shown("Background0"));
        // The named list is expected to become the scroller's content while the list shown before
        // it is hidden.
        Play.Run("click Level1 _activeRect ShoesList");
        Assert.Same(Play.Find("ShoesList").transform, Play.Get<ScrollRect>("Scroller").content);
        Assert.False(Play.Shown("HairList"));
    }

    [Fact]
    public void HudSetsClampAtBothEndsWithTheCameraOnlyOnTheLast()
    {
        Play.Level(1);
        Assert.False(Play.Shown("Previous") || Play.Shown("Camera"));
        // Four NextSet clicks reach Set3, the last set, where Camera shows and Next hides. Four
        // PreviousSet clicks bring back Set0, where Previous and Camera hide again.
        Play.Run("click Level1 NextSet", "click Level1 NextSet", "click Level1 NextSet", "click Level1 NextSet");
        Assert.True(Play.Shown("Set3") && Play.Shown("BraceletsList") && Play.Shown("Camera"));
        Assert.False(Play.Shown("Next"));
        Play.Run("click Level1 PreviousSet", "click Level1 PreviousSet", "click Level1 PreviousSet", "click Level1 PreviousSet");
        Assert.True(Play.Shown("Set0") && Play.Shown("Next"));
        Assert.False(Play.Shown("Previous") || Play.Shown("Camera"));
    }

    [Fact]
    public void ScreenshotShrinksAndTiltsTheGirlAndShareWaitsForThePicture()
    {
        string file = Path.Combine(Application.persistentDataPath, "screenshot.png");
        File.Delete(file);
        Play.Level(1);
        Play.Run("click Level1 TakeScreenShot", "wait 2");
        Assert.True(File.Exists(file));
        Assert.False(Play.Shown("AllItems"));
        Assert.True(Play.Shown("ShareButtons"));
        Transform girl = Play.Find("DressUpGirl").transform;
        Assert.Equal(0.6, girl.localScale.x, 3);
        // Through the stub's eulerAngles, which wraps angles into 0 to 360, a 5-degree tilt the
        // negative way reads as 355.
        Assert.Equal(355, girl.rotation.eulerAngles.z, 1);
        // The logged line must hold the typed text, then DataCentre.GAME_URL, then the screenshot
        // path, in that order.
        Assert.Contains("NativeShare.Share: Hi " + DataCentre.GAME_URL + " | file " + file, Play.Run("click Level1 Share Hi"));
        File.Delete(file);
        // With the file deleted, no share is expected even after a one-second wait. A new
        // screenshot then lets the waiting share go out within 0.1 seconds.
        Assert.DoesNotContain("NativeShare", Play.Run("click Level1 Share Hi", "wait 1"));
        Assert.Contains("NativeShare", Play.Run("click Level1 TakeScreenShot", "wait 0.1"));
    }

    [Fact]
    public void MakeUpStartsFromThePresetAndIsWrittenBackOnLeaving()
    {
        DataCentre.Girl1MakeCode = new[] { 1, 1, 1, 1, 1, 1, 0, 0, 0 };
        Play.Level(2);
        Assert.True(Play.Shown("EyeBall0") && Play.Shown("Spots"));
        Assert.False(Play.Shown("LipStick1") || Play.Shown("EyeLashes0"));
        // Clicking ChangeEyeLiner 0 twice is expected to leave EyeLiner0 hidden. RemoveSports is
        // expected to hide Spots and show BaseEffect.
        Play.Run("click MakeUpGirls ChangeLipStick 2", "click MakeUpGirls ChangeEyeLashes 0", "click MakeUpGirls ChangeEyeLiner 0", "click MakeUpGirls ChangeEyeLiner 0", "click MakeUpGirls RemoveSports");
        Assert.True(Play.Shown("LipStick2") && Play.Shown("EyeLashes0") && Play.Shown("BaseEffect"));
        Assert.False(Play.Shown("EyeLiner0") || Play.Shown("Spots"));
        Play.Run("wait 2.5");
        Assert.False(Play.Shown("BaseEffect"));
        // The girl keeps her own choices when she is hidden and shown again.
        Play.Run("click MakeUpGirl0 ChangeBlushOn 1");
        Play.Find("MakeUpGirl0").SetActive(false);
        Play.Find("MakeUpGirl0").SetActive(true);
        Assert.True(Play.Shown("BlushOn1"));
        Assert.False(Play.Shown("Spots"));
        Play.Run("click Level2 GamePause", "click PauseMenu GoHome");
        Assert.Equal(new[] { -1, -1, 0, 2, -1, -1, 0, -1, 0 }, DataCentre.Girl1MakeCode);
    }

    [Fact]
    public void MakeUpHudStepsAndClampsAndGivesTheSecondGirlHerOwnLists()
    {
        Play.Level(2, 1);
        Play.Run("click Level2 NextSet");
        Assert.True(Play.Shown("Set1") && Play.Shown("LipSticks2List"));
        Play.Run("click Level2 _activeEyesLens");
        Assert.True(Play.Shown("Eyes2List"));
        Play.Run("click Level2 NextSet", "click Level2 NextSet");
        Assert.True(Play.Shown("Set2") && Play.Shown("LipGlitter2List"));
        Assert.False(Play.Shown("Next"));
        Play.Run("click Level2 PreviousSet", "click Level2 PreviousSet", "click Level2 PreviousSet");
        Assert.True(Play.Shown("Set0") && Play.Shown("EyeShadowList"));
        Assert.False(Play.Shown("Previous"));
        // Girl 0's lists have no suffix, while girl 1's end in 2, such as LipGlitterList against
        // LipGlitter2List.
        Play.Level(2, 0);
        Play.Run("click Level2 _activeLipGlitters");
        Assert.True(Play.Shown("LipGlitterList"));
    }
}
