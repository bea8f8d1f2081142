/*
 * Mission tests enter a mission from the menu and then act on the touch sticks, keys and static
 * fields. They check the tank's position, rotation, fuel and rockets, the help overlay and the
 * objects spawned or removed. Touches near the left edge work the driving stick, and touches near
 * the right edge work the firing stick.
 */
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    [Fact]
    public void HelpOverlayFillsTheScreenOnTheFirstVisitUntilAnyKey()
    {
        Mission(1, hideHelp: false);
        GameObject help = GameObject.Find("HelpScreenText");
        // On the first visit the overlay's inset covers the full 1280 by 720 screen.
        Assert.Equal(new Rect(0, 0, 1280, 720), help.guiTexture.pixelInset);
        Assert.True(GameControllerScript.isHelpScreenEnabled);
        Run("key Space");
        Assert.False(help.activeSelf);
        Assert.False(GameControllerScript.isHelpScreenEnabled);
        // With the overlay hidden and two tanks destroyed, Space must not throw and must set the
        // tip counting five tanks left.
        Run("set GameControllerScript.tankDestroyedCount 2", "key Space");
        Assert.DoesNotContain("Exception", log.ToString());
        Assert.Equal("Well done. Now 5 tanks left. Take them out. ", Tip);
    }

    [Fact]
    public void HelpOverlayShowsOnTheSecondVisitNotTheThirdAndNeverOnMission2()
    {
        // Storing LevelSel 2 unlocks mission 2, so Mission(2) starts it; an inset width of 0 means
        // no overlay.
        PlayerPrefs.SetInt("LevelSel", 2);
        Mission(2, hideHelp: false);
        Assert.Equal(0, GameObject.Find("HelpScreenText").guiTexture.pixelInset.width);
        Assert.False(GameControllerScript.isHelpScreenEnabled);
        for (int visit = 1; visit <= 3; visit++)
        {
            Run("key Escape");
            // Escape pauses; the fourth drawn button leads back to the menu, where Mission(1)
            // starts again.
            Click(Buttons[3]);
            Mission(1, hideHelp: false);
            // Visits 1 and 2 to mission 1 show the overlay; visit 3 does not.
            Assert.Equal(visit < 3, GameControllerScript.isHelpScreenEnabled);
            Assert.Equal(visit < 3 ? 1280 : 0, GameObject.Find("HelpScreenText").guiTexture.pixelInset.width);
            Run("key Space");
        }
    }

    [Fact]
    public void LeftStickDrivesForwardBurningFuelAndTurnsSideways()
    {
        Mission(1);
        // A second held up on the left stick moves the tank past z 4 and burns fuel.
        Run("touch 129 250", "wait 1", "release");
        Assert.True(Tank.position.z > 4);
        float fuel = FirstPersonControl.maxFuel;
        Assert.True(fuel < 100);
        Run("touch 250 129", "wait 1", "release");
        // Holding the stick sideways turns the tank's forward axis to about +x without using fuel.
        Assert.True((Tank.rotation * new Vector3(0, 0, 1)).x > 0.9f);
        Assert.Equal(fuel, FirstPersonControl.maxFuel);
    }

    [Fact]
    public void TankIsDestroyedWhenFuelRunsOut()
    {
        Mission(1);
        // At zero fuel, six seconds is enough for the tank to be removed and the failure text to
        // be drawn.
        Run("set FirstPersonControl.maxFuel 0", "wait 6");
        Assert.Null(GameObject.Find("Player Tank"));
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Assert.True(EnemyBulletCollision.isPlayerDestroyed);
        Assert.NotNull(Shown("Mission Failed "));
    }

    [Fact]
    public void RightStickFiresOneRocketPerFireRateWithFlashAndSound()
    {
        Mission(1);
        Run("touch 1215 64", "wait 0.1");
        // The count starts at 25, and the first rocket is fired within 0.1 seconds.
        Assert.Equal(24, GameControllerScript.cannonRocket);
        Assert.NotNull(GameObject.Find("Rocket(Clone)"));
        Assert.NotNull(GameObject.Find("MuzzleFlash(Clone)"));
        Assert.Contains("Player Tank plays Shot", log.ToString());
        Run("wait 1");
        Assert.Equal(24, GameControllerScript.cannonRocket);
        Run("wait 1");
        // At 1.1 seconds there has been no second shot; by 2.1 seconds there has, so the fire
        // interval falls between those times.
        Assert.Equal(23, GameControllerScript.cannonRocket);
    }

    [Fact]
    public void NoDrivingOrFiringWhilePaused()
    {
        Mission(1);
        // Escape pauses before the touches, so the position, fuel and rockets keep their starting
        // values.
        Run("key Escape", "touch 129 250", "touch 1215 64", "wait 1");
        Assert.Equal(0, Tank.position.z);
        Assert.Equal(100, FirstPersonControl.maxFuel);
        Assert.Equal(25, GameControllerScript.cannonRocket);
    }

    [Fact]
    public void NoRocketAtZeroAndNoShotSoundWithSoundOff()
    {
        Click("soundOn");
        Mission(1);
        // One rocket and a 2.5 second hold give exactly one Rocket(Clone), and the count stops at
        // 0 instead of going negative.
        Run("set GameControllerScript.cannonRocket 1", "touch 1215 64", "wait 2.5");
        Assert.Equal(0, GameControllerScript.cannonRocket);
        Assert.Single(Engine.scene, o => o.name == "Rocket(Clone)");
        Assert.DoesNotContain("plays Shot", log.ToString());
    }

    [Fact]
    public void OnEndGameStopsTheTanksDriving()
    {
        Mission(1);
        var control = (FirstPersonControl)Tank.GetComponent(typeof(FirstPersonControl));
        // OnEndGame disables the control and removes the LeftJoystick object, so a later touch
        // does not move the tank.
        control.OnEndGame();
        Assert.False(control.enabled);
        Assert.Null(GameObject.Find("LeftJoystick"));
        Run("touch 129 250", "wait 0.5");
        Assert.Equal(0, Tank.position.z);
    }
}
