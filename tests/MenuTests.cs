/*
 * Menu tests start in scene 0 and drive the main menu only through clicks and keys on what the
 * last frame drew, then check the drawn textures, the values written to PlayerPrefs, static flags,
 * the log and the loaded level. Between two presses of the same screen a short wait lets another
 * frame draw its new state first.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuDrawsItsScreenAndShowsAnAd()
    {
        string[] textures = Engine.drawn.Where(drawn => drawn.kind == "texture").Select(drawn => drawn.text).ToArray();
        // The order matters: it is the order in which the first menu frame drew its textures.
        Assert.Equal(new[] { "splash", "buttonsBg", "musicOn", "soundOn", "missionBtn", "helpBtn" }, textures);
        // The two log lines must come one after the other, so the ad is loaded before it is shown.
        Assert.Contains("Ad loaded" + Environment.NewLine + "Ad shown", log.ToString());
    }

    [Fact]
    public void MusicSwitchFlipsMusicOnAndTheMusicOffObject()
    {
        GameObject musicOff = GameObject.Find("MusicOff");
        Click("musicOn");
        // The stored string is "True" while the MusicOff object turns inactive; the second click
        // reverses both.
        Assert.Equal("True", PlayerPrefs.GetString("Music On"));
        Assert.False(musicOff.activeSelf);
        Run("wait 0.04");
        Click("musicOff");
        Assert.Equal("False", PlayerPrefs.GetString("Music On"));
        Assert.True(musicOff.activeSelf);
    }

    [Fact]
    public void SoundSwitchFlipsSoundStatus()
    {
        Click("soundOn");
        Assert.Equal("True", PlayerPrefs.GetString("Sound Status"));
        // A first click on soundOn stores "True" and also sets isSoundOff.
        Assert.True(MainMenuUI.isSoundOff);
        Run("wait 0.04");
        Click("soundOff");
        Assert.Equal("False", PlayerPrefs.GetString("Sound Status"));
        Assert.False(MainMenuUI.isSoundOff);
    }

    [Fact]
    public void HelpShowsItsScreenAndOkReturnsToTheMenu()
    {
        Click("helpBtn");
        Assert.NotNull(Shown("HelpScreen"));
        Click("okBtn");
        Run("wait 0.04");
        Assert.Null(Shown("HelpScreen"));
        Assert.NotNull(Shown("missionBtn"));
    }

    [Fact]
    public void BackLeavesMissionSelectionAndStartLoadsMission1()
    {
        Click("missionBtn");
        Click("backBtn");
        Run("wait 0.04");
        Assert.NotNull(Shown("missionBtn"));
        Click("missionBtn");
        Click("startBtn");
        // Level 1 is mission 1, which holds the object "Player Tank".
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("Player Tank"));
        Assert.Contains("Activity indicator shows", log.ToString());
    }

    [Fact]
    public void BackKeyOnTheMenuQuits()
    {
        Run("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Mission2StaysLockedUntilLevelSel2AndTheArrowsStopAtBothEnds()
    {
        Click("missionBtn");
        // The second press of arrow still leaves mission2 on screen, so the arrow stops at the
        // last mission.
        Click("arrow");
        Click("arrow");
        Assert.NotNull(Shown("mission2"));
        Assert.NotNull(Shown("lock"));
        Click("startBtn");
        Run("wait 0.04");
        // With no LevelSel set, mission 2 is locked and start keeps the menu level 0.
        Assert.Equal(0, Application.loadedLevel);
        Click("arrowBack");
        Run("wait 0.04");
        Assert.NotNull(Shown("mission1"));
        Assert.Null(Shown("lock"));
        Click("arrowBack");
        Click("arrow");
        // After arrowBack stops at mission1, a single arrow press returns to mission2.
        Run("wait 0.04");
        Assert.NotNull(Shown("mission2"));
    }
}
