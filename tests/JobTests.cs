/*
 * Plays each job of the level scene through Level.Load and commands of the kind Level.Do takes. It
 * then checks what was printed, drawn and shown, and what PlayerPrefs stored. Every test starts
 * from a freshly built scene, so that state in the static fields and the object list is rebuilt
 * before it is read.
 */
using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md.
public class JobTests : Play
{
    [Fact]
    public void LevelStartShowsTheHelpOnTheFirstPlayAndRunsTheIntro()
    {
        Level.Load(4);
        string start = Printed();
        Assert.Contains("MoPub hideBanner", start);
        Assert.Contains("MoPub loadAd", start);
        Assert.True(Shown("helpDialog") && Shown("GameTimer(Clone)"));
        Assert.False(Shown("joystick") || Shown("joystick1") || Shown("pauseButton"));
        Assert.Equal(1, Pref("first"));
        // SetFloat stores the entry as a boxed float, so the expected value must be 2000f and not
        // 2000.
        Assert.Equal(2000f, PlayerPrefs.entries["gametime"]);
        Do("wait 1");
        Assert.Contains("PlayOneShot Sounds/dinoRoar", Printed());
        // After one second the intro is still running; by four seconds the run has started and
        // Label stands at x = 2.
        Assert.False(GamePlayScript.isGameStarted);
        Do("wait 3");
        Assert.True(GamePlayScript.isGameStarted);
        Assert.Equal(2f, GameObject.Find("Label").transform.position.x);
    }

    [Theory]
    [InlineData(800, 480, 1.5f)]
    [InlineData(1280, 600, 1.92f)]
    public void LevelStartScalesTheLoadingImageToTheAspect(int width, int height, float x)
    {
        Screen.width = width;
        Screen.height = height;
        Level.Load(4);
        // Compared to 4 decimal places, since the scaled value is a float.
        Assert.Equal(x, Level.script.loading.transform.localPosition.x, 4);
    }

    [Fact]
    public void HelpOkHidesTheHelpAndShowsTheControls()
    {
        Level.Load(4);
        Do("tap OkHelp");
        Assert.False(Shown("helpDialog"));
        Assert.True(Shown("joystick") && Shown("joystick1") && Shown("pauseButton"));
    }

    [Fact]
    public void PauseShowsItsDialogAndStopsTheRun()
    {
        Start();
        Printed();
        Do("tap pauseButton");
        Assert.Contains("button Resume|button Restart|button Main Menu", Drawn);
        Assert.True(AudioListener.pause);
        Assert.False(Shown("joystick") || Shown("joystick1"));
        Assert.Contains("MoPub showBanner", Printed());
    }

    [Fact]
    public void ResumeGoesOnWithTheTimerWhereItStopped()
    {
        Start();
        // The timer counts 2 seconds, stops for the 3 paused seconds, and counts 2 more after
        // Resume, so "ss" becomes 4.
        Do("wait 2", "tap pauseButton", "wait 3");
        Printed();
        Do("click Resume");
        Assert.DoesNotContain("button Resume", Drawn);
        Assert.True(Shown("joystick") && Shown("joystick1"));
        Assert.Contains("MoPub hideBanner", Printed());
        Do("wait 2", "end 1");
        Assert.Equal(4, Pref("ss"));
    }

    [Fact]
    public void RestartAsksMidRunAndReloadsAtOnceAfterTheRun()
    {
        Start();
        // Restarting mid-run first asks for confirmation, and No brings back the pause dialog.
        Do("tap pauseButton", "click Restart");
        Assert.Contains("label Restart the level?", Drawn);
        Do("click No");
        Assert.Contains("button Resume", Drawn);
        GamePlayScript before = Level.script;
        Printed();
        Do("click Restart", "click Yes");
        Assert.Contains("LoadLevel 4", Printed());
        // Yes reloads scene 4, so Level.script is a new instance.
        Assert.NotSame(before, Level.script);
        Start();
        // The wait of 0.25 seconds, four frames, is the delay before the panel's buttons show, as
        // the crash test checks.
        Do("end 1", "wait 0.25");
        Do("tap Restart");
        Assert.Contains("LoadLevel 4", Printed());
    }

    [Fact]
    public void MainMenuAsksMidRunAndLeavesAtOnceAfterTheRun()
    {
        Start();
        Do("tap pauseButton", "click Main Menu");
        Assert.Contains("label Leave for the main menu?", Drawn);
        Do("click No");
        Assert.Contains("button Resume", Drawn);
        // Do returns false because LoadLevel 0 asks for the main menu.
        Assert.False(Do("click Main Menu", "click Yes"));
        Assert.Equal(1, Pref("rateus"));
        Assert.Equal(2, Pref("ad_flag"));
        Assert.Contains("LoadLevel 0", Printed());
        Start();
        Do("end 3", "wait 2");
        Assert.False(Do("tap Mainmenu"));
        // "rateus" grows by one each time the main menu is left: 1 after the dialog and 2 after
        // the panel.
        Assert.Equal(2, Pref("rateus"));
    }

    [Fact]
    public void NextShowsLoadingAndLoadsTheNextScene()
    {
        Start();
        Do("end 2");
        GameObject loading = Level.script.loading;
        Do("tap Next");
        // loading has no parent, so activeSelf alone tells whether it is shown.
        Assert.True(loading.activeSelf);
        Assert.Contains("LoadLevel 5", Printed());
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void CrashStoresTheTimeAndShowsTheCrashedPanel()
    {
        Start();
        Do("wait 3", "score 420");
        Printed();
        Do("end 1");
        string crash = Printed();
        Assert.Contains("PlayOneShot Sounds/crash", crash);
        Assert.Contains("PlayOneShot Sounds/fail", crash);
        Assert.Contains("Vibrate", crash);
        Assert.Equal("3 sec", PlayerPrefs.entries["time"]);
        // "ss" is 3 from the three seconds waited, and a crash pays nothing into "cash_level0".
        Assert.Equal(new[] { 0, 3, 0 }, new[] { Pref("mm"), Pref("ss"), Pref("cash_level0") });
        Assert.False(Shown("Mainmenu"));
        Do("wait 0.25");
        Assert.True(Shown("Mainmenu") && Shown("Restart"));
        string panel = Printed();
        Assert.Contains("panel: crashed", panel);
        Assert.Contains("Cashshow: 420", panel);
    }

    [Fact]
    public void LevelCompletedPaysAndUnlocks()
    {
        PlayerPrefs.SetInt("cash", 1000);
        Start();
        Do("wait 12", "score 1500", "end 2");
        // Cash 2300 is the starting 1000 plus the 1300 stored in "cash_level0". "time_level0" is
        // the 12 seconds waited.
        Assert.Equal(new[] { 2300, 2, 1300, 12, 3 },
            new[] { Pref("cash"), Pref("levels"), Pref("cash_level0"), Pref("time_level0"), Pref("level_star0") });
        Assert.True(Shown("Next") && Shown("Mainmenu") && Shown("Restart"));
        string panel = Printed();
        Assert.Contains("panel: Completed", panel);
        Assert.Contains("Cashshow: 1500", panel);
    }

    [Fact]
    public void TimeUpShowsTheTimeUpPanelAfterTwoSeconds()
    {
        Start();
        Do("score 77", "end 3");
        // A run that ends in time-up pays nothing, even with a score of 77.
        Assert.Equal(0, Pref("cash_level0"));
        Assert.False(Shown("Mainmenu"));
        Do("wait 2");
        Assert.True(Shown("Mainmenu") && Shown("Restart"));
        // After time-up the pause button is hidden and sound is off.
        Assert.False(Shown("pauseButton") || GamePlayScript.sound);
        string panel = Printed();
        Assert.Contains("panel: timeup", panel);
        Assert.Contains("Cashshow: 77", panel);
    }

    [Fact]
    public void HudDrawsTheScoreTheLivesAndOpenDialogsOverTheDimmedScreen()
    {
        Start();
        Do("score 1234", "wait 0.1");
        Assert.Contains("label Lives 5|label 1234|label  / 3000", Drawn);
        Do("tap pauseButton");
        Assert.Contains("texture bg_transparent|label Paused", Drawn);
    }

    [Fact]
    public void LeaderboardTapShowsTheLeaderboard()
    {
        Start();
        Printed();
        Do("tap leaderBoard");
        string tap = Printed();
        Assert.Contains("PlayOneShot Sounds/click", tap);
        Assert.Contains("Leaderboard shown", tap);
    }

    [Fact]
    public void MessagesFromOtherScriptsPlayTheStarAndKeepTheCoins()
    {
        // Scene 9 instead of the default scene 4. A single coin message leaves 300 in "coins".
        Start(9);
        Do("coins 1", "star", "end 2");
        Assert.Contains("PlayOneShot Sounds/star", Printed());
        Assert.Equal(300, Pref("coins"));
    }
}
