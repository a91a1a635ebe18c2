/*
 * Checks level 1's world objects by sending trigger enters and exits, collisions and control
 * inputs through Play.Run. It then reads transforms, collider flags, printed animator triggers and
 * the static values on RigidBoxCollidingGround and Controller.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
    [Fact]
    public void ZonesOpenTheDoorTurnTheArrowOnceAndCompleteTheTask()
    {
        Play.Level(1);
        // show Door prints the door's animator triggers: entering the zone sets Open and leaving
        // it sets Close.
        Assert.Contains("triggers = [\"Open\"]", Play.Run("enter AnimZone Player", "show Door"));
        Assert.Contains("triggers = [\"Close\"]", Play.Run("exit AnimZone Player", "show Door"));
        Play.Run("enter ArrowZone Player", "wait 5");
        // The arrow ends near 270 degrees of yaw, and its zone's collider is switched off, so it
        // turns only once.
        Assert.InRange(Play.Find("Arrow").transform.rotation.eulerAngles.y, 265, 275);
        Assert.False(Play.Get<Collider>("ArrowZone").enabled);
        // The task completes about three seconds after entering: not at 2.9, but by 3.1.
        Play.Run("enter TaskZone Player", "wait 2.9");
        Assert.False(Play.Shown("LevelComplete"));
        Play.Run("wait 0.2");
        Assert.True(Play.Shown("LevelComplete"));
    }

    [Fact]
    public void LeavingTheTaskZoneResetsItAndOtherTagsDoNothing()
    {
        Play.Level(1);
        GameObject enemy = new GameObject("Enemy");
        enemy.AddComponent<PlayerUniqueTag>().Tag = "Enemy";
        enemy.AddComponent<Collider>();
        Play.Run("enter TaskZone Enemy", "enter ArrowZone Enemy", "wait 4");
        Assert.Contains("triggers = []", Play.Run("enter AnimZone Enemy", "show Door"));
        Assert.True(Play.Get<Collider>("ArrowZone").enabled);
        // Leaving TaskZone after two seconds clears the label and hides TimerBG, and no completion
        // follows.
        Play.Run("enter TaskZone Player", "wait 2", "exit TaskZone Player", "wait 2");
        Assert.Equal("", Play.Get<Text>("TaskLabel").text);
        Assert.False(Play.Shown("TimerBG") || Play.Shown("LevelComplete"));
    }

    [Fact]
    public void SecondBoxOnTheTerrainFailsTheLevelPauseFreezesAndReviveResets()
    {
        Play.Level(1);
        // Box1 hitting the player and then the terrain twice does not fail the level. The fail
        // screen appears once Box2 lands too.
        Play.Run("hit Box1 Player", "hit Box1 Terrain", "hit Box1 Terrain");
        Assert.False(Play.Shown("LevelFail"));
        Play.Run("hit Box2 Terrain", "click GameManager LevelPaused");
        Assert.True(Play.Shown("LevelFail"));
        Transform box = Play.Find("Box1").transform;
        float y = box.position.y;
        Play.Run("wait 1");
        Assert.Equal(y, box.position.y);
        Play.Run("click GameManager LevelResume", "wait 1", "click GameManager LevelRevive");
        // Revive puts the box back at y 10 and the fall count at 0.
        Assert.Equal(10, box.position.y, 1);
        Assert.Equal(0, RigidBoxCollidingGround.TotalFall);
    }

    [Fact]
    public void VehicleControlsSetFireSteerAndDirection()
    {
        Play.Level(1);
        Play.Run("key F");
        Assert.True(Controller.Fire);
        Play.Run("tilt 0.2");
        // A tilt of 0.2 already gives a full steer of 1, to three decimals.
        Assert.Equal(1, Controller.Steer, 3);
        Play.Run("click Controls Reverse");
        Assert.True(Controller.Reverse);
        Play.Run("click Controls Forward", "tilt 0");
        Assert.False(Controller.Reverse || Controller.Fire);
    }
}
