/*
 * Covers the main menu: the record label, the scrolling road, the touch-or-tilt choice on first
 * play, the options panel, volume toggling, the progress reset and quitting. The last test runs
 * Program.Main end to end with scripted console input and a real prefs file, so it checks what
 * persists across a program exit.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuShowsTheRecordOverAScrollingRoad()
    {
        Play.Open("MaxScore=7");
        float y = Play.Find("Road").transform.position.y;
        Program.Wait(1f);
        Assert.Equal("Record: 7", Play.Text("record"));
        // The road is expected to move down 1.2 units per second, compared to three decimals.
        Assert.Equal(y - 1.2f, Play.Find("Road").transform.position.y, 3);
    }

    [Fact]
    public void FirstPlayAsksTouchOrTiltAndLaterPlaysOpenTheGame()
    {
        // With no acc saved, Play1 stays on the Menu and opens panelM. Choosing tilt saves acc = 2
        // and then loads Game.
        Play.Open();
        Program.Tap("Play1");
        Assert.Equal("Menu", Engine.scene);
        Assert.True(Play.Shown("panelM"));
        Program.Tap("TiltDevide");
        Assert.Equal("Game", Engine.scene);
        Assert.Equal(2, PlayerPrefs.GetInt("acc"));

        Play.Open("acc=1");
        Program.Tap("Play1");
        Assert.Equal("Game", Engine.scene);
    }

    [Fact]
    public void OptionsSaveTheControlsAndMuteTheNextRun()
    {
        Play.Open();
        Program.Tap("Options");
        Assert.False(Play.Shown("menuM"));
        Assert.True(Play.Shown("menuO"));
        Program.Tap("CarControll");
        Assert.True(Play.Shown("panelO"));
        Program.Tap("CarConTouch");
        Assert.False(Play.Shown("panelO"));
        Assert.Equal(1, PlayerPrefs.GetInt("acc"));
        Program.Tap("Volume");
        Assert.True(Play.Shown("volumeOff"));
        Assert.False(Play.Shown("volumeOn"));
        Program.Tap("BackMenu");
        Assert.True(Play.Shown("menuM"));
        Program.Tap("Play1");
        Assert.Equal("Game", Engine.scene);
        // The mute chosen in options carries into the run as a paused AudioListener.
        Assert.True(AudioListener.pause);
    }

    /// <summary>
    /// A saved 1 flips to 0, but a saved 2 stays 2, so only 0 and 1 toggle.
    /// </summary>
    [Theory]
    [InlineData(1, 0)]
    [InlineData(2, 2)]
    public void VolumeTogglesOnlyBetweenZeroAndOne(int saved, int after)
    {
        Play.Open("Volume=" + saved);
        Play.Do("tap Options|tap Volume");
        Assert.Equal(after, PlayerPrefs.GetInt("Volume"));
    }

    [Fact]
    public void ResetWipesTheProgressAndTheMenuShowsItAtOnce()
    {
        Play.Open("MaxScore=5;Money=9;ADs=3;Volume=1");
        Play.Do("tap Options|tap OpenReset");
        Assert.True(Play.Shown("panelReset"));
        Play.Do("tap NoReset");
        Assert.False(Play.Shown("panelReset"));
        Assert.Equal(9, PlayerPrefs.GetInt("Money"));

        Play.Do("tap OpenReset|tap Reset");
        Assert.False(Play.Shown("panelReset"));
        // One sum covers all four keys, and the static AD.ads counter is cleared as well.
        Assert.Equal(0, PlayerPrefs.GetInt("Money") + PlayerPrefs.GetInt("MaxScore") + PlayerPrefs.GetInt("Volume") + PlayerPrefs.GetInt("ADs"));
        Assert.Equal(0, AD.ads);
        Assert.Equal("Record: 0", Play.Text("record"));
        Assert.True(Play.Shown("volumeOn"));
        Assert.False(Play.Shown("volumeOff"));
        Play.Do("tap Volume");
        // After the reset, Volume is back at 0, so one tap sets it to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Volume"));
    }

    [Fact]
    public void QuitEndsTheProgramAndTheNextRunKeepsTheProgress()
    {
        // A unique temp file keeps this run's prefs apart from other tests, and it is deleted
        // after being read.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        File.WriteAllText(file, "MaxScore=4\n");
        Console.SetIn(new StringReader("show\ntap Options\ntap Volume\ntap BackMenu\ntap Quit\nshow\n"));
        string output = Play.Output(() => Program.Main(new[] { file }));
        string saved = File.ReadAllText(file);
        File.Delete(file);
        Assert.Contains("Record: 4", output);
        // Exactly one Menu load appears in the output. The saved file keeps MaxScore=4 and gains
        // Volume=1 from the toggle made before Quit.
        Assert.Single(Regex.Matches(output, "scene Menu"));
        Assert.Contains("MaxScore=4", saved);
        Assert.Contains("Volume=1", saved);
    }
}
