/*
 * Drives the mission scene through the console commands and checks how GameControllerScript
 * reacts: the pause menu and its status line, the tip that tracks the tanks left, the win and loss
 * screens, the XP banked in PlayerPrefs, and what Restart and Main Menu reset. Each test writes
 * static fields by reflection through the set command. It then runs frames with wait, so the
 * controller's per-frame code sees the change before anything is asserted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameControllerTests : GameTest
{
    /// <summary>
    /// "xpPoint 50" becomes set GameControllerScript.xpPoint 50; Program.Set converts the text to
    /// the field's type, and a wrong name is only printed, so the test fails later at its asserts.
    /// </summary>
    static void Set(params string[] assignments)
    {
        foreach (string assignment in assignments)
            Run("set GameControllerScript." + assignment);
    }

    [Fact]
    public void BackKeyPausesWithMission1StatusAndResumeHidesIt()
    {
        Mission(1);
        Set("tankDestroyedCount 2");
        Run("key Escape");
        Assert.True(GameControllerScript.isPause);
        Assert.Contains(Engine.drawn, drawn => drawn.kind == "label" && drawn.text.Contains("Destroy the enemy tanks  (2 / 7)"));
        Click(Buttons[1]);
        // wait 0.04 runs Math.Round(0.04 × 30) = Math.Round(1.2) = 1 frame at 1/30 s a frame; wait
        // 0.1 runs 3 frames and wait 1 runs 30.
        Run("wait 0.04");
        Assert.False(GameControllerScript.isPause);
        Assert.Null(Shown("pauseMenu"));
    }

    [Fact]
    public void TipFollowsTheTanksLeft()
    {
        Mission(1);
        Assert.Equal("Destroy 7 enemy tanks around you.", Tip);
        Set("tankDestroyedCount 2");
        Run("wait 0.04");
        // 7 − 2 = 5 tanks left; the next test shows that 4 left is worded otherwise.
        Assert.Equal("Well done. Now 5 tanks left. Take them out. ", Tip);
    }

    [Fact]
    public void TipWordingForEvenCountsOneTankLeftAndANewTankForOneFrame()
    {
        Mission(1);
        Set("tankDestroyedCount 3");
        Run("wait 0.04");
        Assert.Equal("Nice shot. 1 more down, 4 tanks to go.", Tip);
        Set("tankDestroyedCount 6");
        Run("wait 0.04");
        Assert.Equal("Great. Now just 1 tank left. Find and blow it up.", Tip);
        // isTankActivate shows its line for one frame only; the next wait brings back the opening
        // tip, since 0 tanks are destroyed.
        Set("tankDestroyedCount 0", "isTankActivate true");
        Run("wait 0.04");
        Assert.Equal("1 more enemy tank in action.", Tip);
        Run("wait 0.04");
        Assert.Equal("Destroy 7 enemy tanks around you.", Tip);
    }

    [Fact]
    public void Mission1CompletedBanksXpAndNextLevelUnlocksMission2()
    {
        Mission(1);
        Set("tankDestroyedCount 7", "machineGunDestroyedCount 2", "oilTankerDestroyedCount 2", "cannonGunDestroyedCount 4", "isRocketLauncherDestroyed true", "isTunnelCollider true", "xpPoint 50");
        Run("wait 0.04");
        Assert.NotNull(Shown("Mission Completed "));
        Assert.Equal(50, PlayerPrefs.GetInt("XPPoint"));
        Click("Next Level");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelSel"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Mission1IsWonOnlyOnExactCountsAtTheTunnelAndBanksXpOnce()
    {
        Mission(1);
        PlayerPrefs.SetInt("XPPoint", 100);
        // 8 tanks is not 7, so there is no win however long it waits; after that, the tunnel flag
        // alone holds the win back.
        Set("tankDestroyedCount 8", "machineGunDestroyedCount 2", "oilTankerDestroyedCount 2", "cannonGunDestroyedCount 4", "isRocketLauncherDestroyed true", "isTunnelCollider true", "xpPoint 50");
        Run("wait 0.1");
        Assert.Null(Shown("Mission Completed "));
        Set("tankDestroyedCount 7", "isTunnelCollider false");
        Run("wait 0.1");
        Assert.Null(Shown("Mission Completed "));
        Set("isTunnelCollider true");
        Run("wait 1");
        Assert.NotNull(Shown("Mission Completed "));
        // 30 frames of a won mission still add the 50 only once to the stored 100.
        Assert.Equal(150, PlayerPrefs.GetInt("XPPoint"));
        Assert.Equal(150, GameControllerScript.xpEarn);
    }

    [Fact]
    public void Mission2CompletedAndMainMenuLoadsTheMenu()
    {
        PlayerPrefs.SetInt("LevelSel", 2);
        Mission(2);
        Assert.Equal(2, Application.loadedLevel);
        Set("tankDestroyedCount 12", "machineGunDestroyedCount 8", "oilTankerDestroyedCount 10", "isTunnelCollider true");
        Run("wait 0.04");
        Assert.NotNull(Shown("Mission Completed "));
        Click("Main Menu");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void PlayerDestroyedFailsTheMissionAndRestartResetsTheCounters()
    {
        Mission(1);
        GameObject oldTank = GameObject.Find("Player Tank");
        // These flags live on other classes, so they are set without Set's GameControllerScript
        // prefix.
        Run("set EnemyBulletCollision.isPlayerDestroyed true", "set GunScript.isDroneActive true");
        Set("tankDestroyedCount 3", "cannonRocket 10");
        Run("wait 0.04");
        Assert.NotNull(Shown("Mission Failed "));
        Click("Restart");
        Assert.Equal(1, Application.loadedLevel);
        // A new tank object shows that the scene was rebuilt, not just reset.
        Assert.NotSame(oldTank, GameObject.Find("Player Tank"));
        Assert.False(EnemyBulletCollision.isPlayerDestroyed);
        Assert.Equal(0, GameControllerScript.tankDestroyedCount);
        Assert.Equal(25, GameControllerScript.cannonRocket);
        Assert.False(GunScript.isDroneActive);
    }

    [Fact]
    public void PauseRestartAndMainMenuResetTheCountersAndRestartClearsTheDrone()
    {
        Mission(1);
        Set("tankDestroyedCount 3", "cannonRocket 5");
        Run("set GunScript.isDroneActive true", "set FirstPersonControl.maxFuel 50", "key Escape");
        Click(Buttons[2]);
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(GameControllerScript.isPause);
        Assert.False(GunScript.isDroneActive);
        Assert.Equal(0, GameControllerScript.tankDestroyedCount);
        Assert.Equal(25, GameControllerScript.cannonRocket);
        Assert.Equal(100, FirstPersonControl.maxFuel);
        Set("tankDestroyedCount 3");
        Run("key Space", "key Escape");
        Click(Buttons[3]);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(0, GameControllerScript.tankDestroyedCount);
        // The menu scene builds no BackgroundSoundObject, and loading drops every object not kept,
        // so finding one means it was marked to survive loads.
        Assert.NotNull(GameObject.Find("BackgroundSoundObject"));
    }
}
