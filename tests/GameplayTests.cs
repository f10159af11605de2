using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>One test for each thing the game offers, played from the scene it starts in.</summary>
public class GameplayTests
{
    [Fact]
    public void MainMenuPressNudgesReleaseActsAndImagesSlide()
    {
        Open("Menu");
        var menu = Get<Menu>();
        // Press and Release are split so the pressed frame can be checked on its own: pressing
        // only shifts the button's offset to 0.561, and the panel opens on release.
        Press("HighScore");
        Assert.Equal(0.561f, menu.higy);
        Release();
        Assert.True(menu.highscore);
        // Escape closes the open panel first, so the next tap reaches the main buttons.
        Do("key Escape 1", "tap Options");
        Assert.True(menu.options);
        // Thirty frames give the picker's images time to slide in, and buluty must have reached at
        // least 1.7 by then.
        Do("key Escape 1", "tap Play", "wait 30");
        Assert.True(menu.secim);
        Assert.True(menu.buluty >= 1.7f);
        Assert.True(Shown("label next"));
    }

    [Fact]
    public void PickerShowsLockedRocketsAndSelectLoadsItsScene()
    {
        // 35 stars is the first unlock threshold, so rocket 1 is open and rocket 2 is still
        // locked.
        Open("Menu", prefs: ("star", 35));
        var menu = Get<Menu>();
        Do("tap Play", "wait 20", "tap Next");
        Assert.Equal(1, menu.croket);
        Assert.True(Shown("label cr80"));
        Do("tap Next");
        // Index 2 needs more stars, so its image is drawn together with the unlock hint.
        Assert.True(Shown("label cr120k") && Shown("label unlockto1"));
        Do("key Escape 1");
        Assert.False(menu.secim);
        // The picker keeps index 2 after closing, so Prev lands on the unlocked index 1, and its
        // Select loads Roket8; wrapping from 0 would have reached the locked 2, which cannot load.
        Do("wait 1", "tap Play", "wait 20", "tap Prev", "tap Select");
        Assert.Equal("Roket8", Host.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("u1"));
    }

    [Fact]
    public void HighScorePanelShowsTheFiveSavedScores()
    {
        // The five ranked slots, best first; the panel must draw each value as a label.
        Open("Menu", prefs: new[] { ("HighScore", 50), ("HighScore1", 40), ("HighScore2", 30), ("HighScore3", 20), ("HighScore4", 10) });
        Do("tap HighScore");
        foreach (var score in new[] { 50, 40, 30, 20, 10 })
            Assert.True(Shown("label " + score));
        Do("key Escape 1");
        Assert.False(Get<Menu>().highscore);
    }

    [Fact]
    public void SoundButtonMutesEverySourceInEveryScene()
    {
        Open("Menu");
        // A sound pref of 1 means muted.
        Do("tap Options", "tap sound", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Shown("label soundoff"));
        Assert.True(Get<AudioSource>().mute);
        Assert.True(sespr.ses);
        // Host.Load changes scene without Open's reset, so the mute and the static sespr.ses carry
        // into the game, and tapping tts must then start no music.
        Host.Load("Roket4");
        Do("wait 1", "tap tts");
        Assert.NotNull(GameObject.Find("sespr"));
        Assert.DoesNotContain("sound muzik", Host.events);
        // Back in the menu, a second tap flips the pref to 0 and unmutes.
        Host.Load("Menu");
        Do("tap Options", "tap sound", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(Shown("label soundon"));
        Assert.False(Get<AudioSource>().mute);
        Do("key Escape 1");
        Assert.False(Get<Menu>().options);
    }

    [Fact]
    public void SocialButtonsOpenTheirAddresses()
    {
        Open("Menu");
        Do("tap face", "tap twit", "tap you");
        // Each of the three buttons goes through Application.OpenURL, which logs "open " plus the
        // address.
        Assert.Equal(3, Host.events.Count(e => e.StartsWith("open https://")));
    }

    [Fact]
    public void ExitQuits()
    {
        Open("Menu");
        Do("tap Exit");
        // In the stub, Application.Quit sets Host.quit as well as logging "quit".
        Assert.True(Host.quit);
    }

    [Fact]
    public void TutorialShowsFivePagesThenMarksItselfDone()
    {
        // The saved high score lets the Y key at the end be seen removing it; tut is absent, so
        // the tutorial runs.
        Open("Roket4", prefs: ("HighScore", 5));
        Do("wait 1");
        for (int page = 1; page <= 5; page++)
        {
            Assert.True(Shown("label tut" + page));
            // Time stays stopped while a page is up; each tap on tuto moves to the next page, and
            // the fifth tap closes it.
            Assert.Equal(0, Time.timeScale);
            Do("tap tuto");
        }
        Assert.Equal(1, PlayerPrefs.GetInt("tut"));
        Assert.DoesNotContain(Host.Drawn(), d => d.StartsWith("label tut"));
        Do("key Y 1");
        Assert.False(PlayerPrefs.HasKey("HighScore"));
    }

    [Fact]
    public void StartScreenHoldsTheGameUntilTapped()
    {
        Open("Roket4", prefs: ("tut", 1));
        // With tut set the tutorial is skipped, but the start screen holds time at 0 and the
        // rocket at y 0 for all thirty frames.
        Do("wait 30");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("label tscreen"));
        Assert.False(Get<tutorial>().a);
        Assert.Equal(0, Rocket.position.y);
        // One frame after the tap, time runs at 1, the music starts and the Boost button exists.
        Do("tap tts", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("sound muzik", Host.events);
        Assert.NotNull(GameObject.Find("Boost"));
    }

    [Fact]
    public void RocketClimbsSteersTiltsAndTheCameraFollows()
    {
        Start("Roket4");
        float y = Rocket.position.y;
        Do("wait 10");
        // Ten frames at 15 × 0.015 each raise the rocket by 2.25.
        Assert.Equal(y + 10 * 15 * 0.015f, Rocket.position.y, 3);
        Do("hold sol 20");
        // Only 19 of the 20 held frames move the rocket: -19 × 12 × 0.015 = -3.42.
        Assert.Equal(-19 * 12 * 0.015f, Rocket.position.x, 3);
        Assert.True(Rocket.rotation.z > 0.2f);
        // The left flame is scaled to 0.65 while steering left.
        Assert.Equal(0.65f, GameObject.Find("atessol").transform.localScale.x, 3);
        // A hundred idle frames let the tilt settle and the flame drop to 0; the camera then sits
        // 10 above the rocket and tpx sits 1 below it.
        Do("wait 100");
        Assert.True(Rocket.rotation.z < 0.01f);
        Assert.Equal(0, GameObject.Find("atessol").transform.localScale.x);
        Assert.Equal(Rocket.position.y + 10, Get<camera>().transform.position.y, 3);
        Assert.Equal(Rocket.position.y - 1, GameObject.Find("tpx").transform.position.y, 3);
    }

    [Fact]
    public void ScoreGrowsWithTimeAndFortyAStar()
    {
        Start("Roket4");
        Do("wait 70");
        // After 70 frames the score has reached at least 18 and holds an even value.
        Assert.True(skor.score >= 18 && skor.score % 2 == 0);
        Assert.True(Shown("label " + skor.score));
        float before = 0;
        // Steering toward stars, the score is noted each frame until the first star counts, so the
        // jump is the star's 40 plus up to 2 of growth over time.
        Assert.True(Until(() =>
        {
            if (Yildizdest.yildiztoplam > 0)
                return true;
            before = skor.score;
            return false;
        }, 2000, "yildiz"));
        Assert.InRange(skor.score - before, 40, 42);
        Assert.True(Shown("label X 1"));
    }

    [Fact]
    public void TwentyFiveStarsArmTheBoostAndATapSpendsThem()
    {
        Start("Roket4");
        // Up to 6000 frames of steering toward stars, until 25 are held.
        Assert.True(Until(() => Yildizdest.booster >= 25, 6000, "yildiz"));
        Assert.Contains("sound yildiz", Host.events);
        Do("wait 1");
        Assert.True(Shown("sprite booster25"));
        Do("tap Boost", "wait 1");
        Assert.True(skor.powerup);
        Assert.Contains("sound boostsound", Host.events);
        // 30 is Roket4's boosted speed; the rocket also moves to z -1.65, and exactly one
        // booststars object appears.
        Assert.Equal(30, Get<Player>().hiz);
        Assert.True(Get<Player>().motion.emit);
        Assert.Equal(-1.65f, Rocket.position.z, 2);
        Assert.True(Get<skor>().boostanim.GetBool("boost"));
        Assert.Single(Named("booststars0").Concat(Named("booststars1")).Concat(Named("booststars2")));
        // The boost is still on 600 frames after the tap and off two frames later, so it runs 600
        // to 601 frames, about 10 s at the stub's 1/60 s per frame.
        Do("wait 599");
        Assert.True(skor.powerup);
        Do("wait 2");
        Assert.False(skor.powerup);
        Assert.Equal(0, Rocket.position.z);
        // Setting the counter straight back to 25 re-arms the boost, and 300 frames later the
        // second boost is still running.
        Yildizdest.booster = 25;
        Do("wait 1", "tap Boost", "wait 300");
        Assert.True(skor.powerup);
    }

    [Fact]
    public void WorldSpawnsAheadAndIsClearedBehind()
    {
        Start("Roket4");
        var firstTile = GameObject.Find("arkaplan");
        bool meteor = false, planet = false;
        // The |= lets the meteor and the planet each appear just once, and & rather than && keeps
        // both flags updated every frame; the first background tile must also be gone. With no
        // target named, Until steers only away from enemies.
        Assert.True(Until(() => (meteor |= Named("goktasi").Any()) & (planet |= Named("gezegen1").Concat(Named("gezegen2")).Any()) & !firstTile, 1800));
        Assert.False(Get<Player>().a);
        Assert.Contains(Named("platform"), p => p.position.y > Rocket.position.y);
        Assert.Single(Named("arkaplan"));
        // These bounds hold only if the objects left behind are removed.
        Assert.True(Named("platform").Length < 4 && Named("yildiz").Length < 10);
    }

    [Fact]
    public void CrashEndsTheGameAndRestartBeginsAgain()
    {
        Start("Roket4");
        // Steers into platforms until the rocket crashes.
        Assert.True(Until(() => Get<Player>().a, 3000, "platform"));
        Assert.True(Shown("sprite patlama"));
        Assert.Equal(0, Get<Player>().hiz);
        // After the crash the game runs on at full speed for 47 frames and stops within two more.
        Do("wait 47");
        Assert.Equal(1, Time.timeScale);
        Do("wait 2");
        Assert.Equal(0, Time.timeScale);
        Assert.True(skor.over && Shown("label gameover") && Shown("label restart"));
        // The score is saved truncated to an int, and the star total is saved with it.
        Assert.Equal((int)skor.score, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(Yildizdest.yildiztoplam, PlayerPrefs.GetInt("star"));
        Do("tap restart", "wait 1");
        // The count includes the load done by Open, so one restart gives 2.
        Assert.Equal(2, Host.events.Count(e => e == "load Roket4"));
        Assert.Equal(0, skor.score);
        Assert.False(skor.over);
    }

    [Fact]
    public void InvisibilityHidesTheRocketForItsTime()
    {
        Start("Roket4");
        // Steers toward hs pickups until invisibility starts; it must end within 301 further
        // frames.
        Assert.True(Until(() => Player.hider, 6000, "hs"));
        Assert.Contains("sound hs", Host.events);
        Do("wait 1");
        Assert.True(Shown("sprite playerhide") && Shown("sprite gucdolma") && Shown("sprite mavi"));
        Assert.Equal(-1.65f, Rocket.position.z, 2);
        Assert.True(Until(() => !Player.hider, 5 * 60 + 1));
        Assert.Contains("sound hidesound", Host.events);
        Do("wait 1");
        Assert.True(Shown("sprite playernormal") && !Shown("sprite mavi"));
    }

    [Fact]
    public void MagnetPullsStarsInReachForItsTime()
    {
        Start("Roket4");
        Assert.True(Until(() => Magnet.magnet, 6000, "magnet"));
        Assert.Contains("sound magnet", Host.events);
        Do("wait 1");
        Assert.True(Shown("sprite gucdolmaa") && Shown("sprite kirmizi"));
        Assert.True(Until(() => Magnet.cekim, 200));
        // The star farthest from the rocket in x must come closer within one frame once the pull
        // is on.
        var star = Named("yildiz").OrderByDescending(t => System.Math.Abs(t.position.x - Rocket.position.x)).First();
        float gap = System.Math.Abs(star.position.x - Rocket.position.x);
        Do("wait 1");
        Assert.True(System.Math.Abs(star.position.x - Rocket.position.x) < gap);
        Assert.True(Until(() => !Magnet.magnet, 5 * 60));
        Assert.Contains("sound magnetsound", Host.events);
    }

    [Fact]
    public void PauseFreezesResumesAndLeavesForTheMenu()
    {
        Start("Roket4");
        Do("tap pause");
        float y = Rocket.position.y;
        // With timeScale at 0 the stub's deltaTime is 0, so 30 frames leave the rocket where it
        // was.
        Do("wait 30");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(y, Rocket.position.y);
        Assert.True(Shown("label resumes") && Shown("label mainmenu"));
        Do("tap resume");
        Assert.Equal(1, Time.timeScale);
        // Escape pauses just as the pause button does, and mainmenu then loads Menu.
        Do("key Escape 1");
        Assert.Equal(0, Time.timeScale);
        Do("tap mainmenu");
        Assert.Equal("Menu", Host.scene);
    }

    [Fact]
    public void FrameRateCounterShowsItsAverageOrSwitchesOff()
    {
        Start("Roket4");
        Do("wait 60");
        // Sixty frames of exactly 1/60 s each give an average of 60.00.
        Assert.Contains("text 60.00", Host.Drawn());
        // A counter put on a new object outside the scene turns itself off after one frame.
        var bare = new GameObject("bare").AddComponent<fps>();
        Do("wait 1");
        Assert.False(bare.enabled);
    }

    [Fact]
    public void TabletScreenWidensTheBackgrounds()
    {
        // A 768×1024 screen widens both backgrounds to 1.98.
        Open("Roket4", 768, 1024);
        Do("wait 1");
        Assert.Equal(1.98f, GameObject.Find("arkaplan").transform.localScale.x);
        Assert.Equal(1.98f, GameObject.Find("bg").transform.localScale.x);
    }

    /// <summary>
    /// For each width, the menu's suek and the game's gmy take their own offset; Host.Load keeps
    /// the screen size between the two scenes.
    /// </summary>
    [Theory]
    [InlineData(320, -0.03f, 0.23f)]
    [InlineData(480, -0.01f, 0.235f)]
    public void NarrowScreensTakeTheirOffsets(int width, float suek, float gmy)
    {
        Open("Menu", width, 800);
        Do("wait 1");
        Assert.Equal(suek, Get<Menu>().suek);
        Host.Load("Roket4");
        Do("wait 1");
        Assert.Equal(gmy, Get<skor>().gmy);
    }
}
