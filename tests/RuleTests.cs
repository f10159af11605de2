/*
 * Checks the game's rules one case at a time, each starting from Open or Start: high-score
 * ranking, star unlocks, picker wrap, speed tables, the steering clamp, boost arming and timing
 * under pause, passing enemies, the mute setting and leaving before the start screen. The scripts'
 * statics are set directly and single frames are run, so each rule is tested apart from normal
 * play.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules and branches the gameplay rests on.</summary>
public class RuleTests
{
    [Theory]
    [InlineData(120, new[] { 120, 100, 80, 60, 40 })]
    [InlineData(90, new[] { 100, 90, 80, 60, 40 })]
    [InlineData(50, new[] { 100, 80, 60, 50, 40 })]
    [InlineData(60, new[] { 100, 80, 60, 40, 20 })]
    public void HighScoreFillsTheSlotBetweenItsNeighboursAndStaysWhenCalledAgain(int score, int[] slots)
    {
        // Slots start at 100, 80, 60, 40, 20; 90 goes in after 100, shifting 80, 60 and 40 down
        // and dropping 20, while a score equal to a slot, such as 60, changes nothing.
        Open("Roket4", prefs: new[] { ("HighScore", 100), ("HighScore1", 80), ("HighScore2", 60), ("HighScore3", 40), ("HighScore4", 20) });
        skor.score = score;
        Yildizdest.yildiztoplam = 7;
        var keys = new[] { "HighScore", "HighScore1", "HighScore2", "HighScore3", "HighScore4" };
        // The second call must leave the slots unchanged, so a score is never ranked twice.
        for (int call = 0; call < 2; call++)
        {
            Get<skor>().SetHighScore();
            Assert.Equal(slots, keys.Select(PlayerPrefs.GetInt));
        }
        Assert.Equal(7, PlayerPrefs.GetInt("star"));
    }

    [Theory]
    [InlineData(34, 0, 0, 0)]
    [InlineData(35, 0, 1, 0)]
    [InlineData(69, 0, 1, 0)]
    [InlineData(70, 0, 1, 1)]
    [InlineData(0, 1, 1, 0)]
    public void RocketsUnlockAtThirtyFiveAndSeventyStarsAndStayUnlocked(int stars, int u1, int expectedU1, int expectedU2)
    {
        Open("Menu", prefs: new[] { ("star", stars), ("u1", u1) });
        Do("wait 1");
        Assert.Equal(expectedU1, PlayerPrefs.GetInt("u1"));
        Assert.Equal(expectedU2, PlayerPrefs.GetInt("u2"));
        Assert.Equal(expectedU1 == 1, Get<Menu>().unlock1);
    }

    [Fact]
    public void PickerWrapsBothWaysAndALockedSelectOnlyClicks()
    {
        Open("Menu");
        var menu = Get<Menu>();
        // Prev from index 0 wraps to 2; Select on the locked 2 only clicks, so Play, Prev and
        // Select give three click sounds and no load, and Next then wraps 2 back to 0.
        Do("tap Play", "wait 20", "tap Prev");
        Assert.Equal(2, menu.croket);
        Do("tap Select", "wait 1");
        Assert.Equal(3, Host.events.Count(e => e == "sound btn"));
        Assert.Equal("Menu", Host.scene);
        Do("tap Next");
        Assert.Equal(0, menu.croket);
        Assert.True(Shown("label cr40") && Shown("label select"));
    }

    [Theory]
    [InlineData("Roket4", 0, false, 15, 12)]
    [InlineData("Roket4", 0, true, 30, 20)]
    [InlineData("Roket8", 0, false, 20, 18)]
    [InlineData("Roket8", 0, true, 35, 20)]
    [InlineData("Roket", 2799, false, 20, 20)]
    [InlineData("Roket", 2799, true, 40, 40)]
    [InlineData("Roket", 2800, false, 25, 25)]
    [InlineData("Roket", 3999, false, 25, 25)]
    [InlineData("Roket", 4000, false, 30, 30)]
    [InlineData("Roket", 4000, true, 40, 40)]
    public void SpeedFollowsTheRocketTheBoostAndTheScore(string scene, int score, bool boosted, float hiz, float donus)
    {
        Start(scene);
        skor.score = score;
        skor.powerup = boosted;
        Host.Frame();
        Assert.Equal(hiz, Get<Player>().hiz);
        Assert.Equal(donus, Get<Player>().donus);
    }

    [Fact]
    public void RocketStaysWithinNineOfTheMiddle()
    {
        Start("Roket4");
        // Without the clamp, 59 frames at 12 × 0.015 would reach 10.62, so x must stop at 9.
        Do("hold sag 60");
        Assert.Equal(9, Rocket.position.x);
        Do("hold sol 120");
        Assert.Equal(-9, Rocket.position.x);
    }

    [Fact]
    public void BoostArmsAtTwentyFiveStarsAndOneTapSpendsItOnce()
    {
        Start("Roket4");
        var score = Get<skor>();
        // 24 stars leave the boost unarmed and 25 arm it; two taps spend it only once, leaving a
        // counter of 0, one sound and one booststars object.
        Yildizdest.booster = 24;
        Do("wait 1");
        Assert.False(score.starins);
        Yildizdest.booster = 25;
        Do("wait 1");
        Assert.True(score.starins);
        Assert.False(Yildizdest.boosterbool);
        Do("tap Boost", "tap Boost");
        Assert.True(skor.powerup);
        Assert.Equal(0, Yildizdest.booster);
        Assert.Single(Host.events, "sound boostsound");
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Transform)), t => ((Transform)t).name.StartsWith("booststars"));
    }

    [Fact]
    public void PauseHoldsTheBoostAndScoreTimers()
    {
        // While paused, 700 frames exceed the boost's 600-frame run, yet the boost and the score
        // both hold; after resume, 500 frames keep the boost on and 200 more end it.
        Start("Roket4");
        Yildizdest.booster = 25;
        Do("wait 1", "tap Boost", "tap pause");
        float score = skor.score;
        Do("wait 700");
        Assert.True(skor.powerup);
        Assert.Equal(score, skor.score);
        Do("tap resume", "wait 500");
        Assert.True(skor.powerup);
        Assert.True(skor.score > score);
        Do("wait 200");
        Assert.False(skor.powerup);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HiddenOrBoostedRocketPassesEnemies(bool boosted)
    {
        // Either the boost is spent or hiding is set on both the instance and the static flag; in
        // both cases the rocket must pass a platform at least 1 below it and within 2 in x without
        // crashing.
        Start("Roket4");
        if (boosted)
        {
            Yildizdest.booster = 25;
            Do("wait 1", "tap Boost");
        }
        else
            Get<Player>().hide = Player.hider = true;
        Assert.True(Until(() => Named("platform").Any(p => p.position.y < Rocket.position.y - 1 && System.Math.Abs(p.position.x - Rocket.position.x) < 2), 300, "platform"));
        Assert.False(Get<Player>().a);
    }

    [Theory]
    [InlineData(1, false, true)]
    [InlineData(0, true, false)]
    [InlineData(2, true, true)]
    [InlineData(2, false, false)]
    public void SoundSettingMutesOnOneUnmutesOnZeroAndElseLeavesIt(int sound, bool muted, bool expected)
    {
        Open("Menu");
        Do("wait 1");
        PlayerPrefs.SetInt("sound", sound);
        var btn = Get<AudioSource>();
        btn.mute = muted;
        Do("wait 1");
        Assert.Equal(expected, btn.mute);
    }

    [Fact]
    public void EscapeBeforeTheStartReturnsToTheMenu()
    {
        Open("Roket4", prefs: ("tut", 1));
        // Escape before tts is tapped returns to the menu.
        Do("wait 1", "key Escape 1");
        Assert.Equal("Menu", Host.scene);
    }
}
