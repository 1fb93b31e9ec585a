using UnityEngine;
using Xunit;

// The rules that decide a run's results.
public class RuleTests : Play
{
    [Theory]
    [InlineData(8, 5, 30, 7, 5570)]   // no life bonus in the first five levels; "carscore" added
    [InlineData(9, 2, 12, 0, 6800)]   // later levels add maxcash[life - 1]
    [InlineData(9, 0, 12, 0, 6550)]   // no life left falls back to the smallest bonus
    [InlineData(4, 5, 42, 0, 800)]    // slower than the level's limit lowers it
    public void RewardByLevelTimeLivesAndCars(int scene, int life, int seconds, int cars, int cash)
    {
        PlayerPrefs.SetInt("carscore", cars);
        GamePlayScript.life = life;
        Start(scene);
        Do("wait " + seconds, "end 2");
        Assert.Equal(cash, Pref("cash"));
        Assert.Equal(scene == 4, Shown("Next"));
    }

    [Theory]
    [InlineData(0, 60, 3)]
    [InlineData(0, 90, 2)]
    [InlineData(0, 91, 1)]
    [InlineData(3, 91, 3)]
    public void StarsByTimeAreNeverLowered(int before, int seconds, int stars)
    {
        PlayerPrefs.SetInt("level_star0", before);
        Start();
        Do("wait " + seconds, "end 2");
        Assert.Equal(stars, Pref("level_star0"));
    }

    [Theory]
    [InlineData(20, 10, 25, 20, 10)]
    [InlineData(20, 1, 15, 15, 2)]
    public void BestTimeAndUnlockedLevelsOnlyImprove(int time, int levels, int seconds, int bestTime, int unlocked)
    {
        PlayerPrefs.SetInt("time_level0", time);
        PlayerPrefs.SetInt("levels", levels);
        Start();
        Do("wait " + seconds, "end 2");
        Assert.Equal(bestTime, Pref("time_level0"));
        Assert.Equal(unlocked, Pref("levels"));
    }

    [Theory]
    [InlineData(8, 5, 0, 0, 0)]       // not before the sixth level
    [InlineData(9, 0, 0, 0, 0)]       // not without coins
    [InlineData(9, 5, 3, 300, 300)]   // a tier is paid once
    [InlineData(9, 5, 2, 200, 500)]   // a higher tier is paid on top
    public void CoinBox(int scene, int coins, int box, int before, int after)
    {
        PlayerPrefs.SetInt("box_level" + (scene - 4), box);
        PlayerPrefs.SetInt("coins", before);
        Start(scene);
        Do("coins " + coins, "end 2");
        Assert.Equal(after, Pref("coins"));
    }

    [Fact]
    public void RateUsStaysOffAtMinusOne()
    {
        PlayerPrefs.SetInt("rateus", -1);
        Start();
        Do("end 1", "wait 0.25", "tap Mainmenu");
        Assert.Equal(-1, Pref("rateus"));
    }

    [Fact]
    public void PauseIsIgnoredBeforeTheIntroEnds()
    {
        PlayerPrefs.SetInt("first", 1);
        Level.Load(4);
        Do("tap pauseButton");
        Assert.DoesNotContain("Paused", Drawn);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void TheHelpShowsOnTheFirstPlayOnly()
    {
        Level.Load(4);
        Level.Load(4);
        Assert.False(Shown("helpDialog"));
        Assert.True(Shown("joystick") && Shown("pauseButton"));
    }
}
