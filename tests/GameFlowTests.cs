/*
 * Tests the game's flow scripts in the stub player loop: the countdown, the level clock and game
 * over, health and its bar, environment states by level, background audio and the screenshot key.
 * Each test builds its objects inside Host.Load, so their fields are set before Awake. It then
 * drives time with Engine.Frame, 0.02 s per frame at a time scale of 1, and reads the texts,
 * dialogs, requests and files the scripts leave behind.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

public class GameFlowTests
{
    TimeCounter counter;

    void Countdown(float minutes, float seconds)
    {
        Load(() =>
        {
            counter = Add<TimeCounter>();
            counter.TimerText = counter.gameObject.AddComponent<Text>();
            counter.Minutes = minutes;
            counter.Seconds = seconds;
            counter.GameFail = Obj("fail", false);
        });
        // One frame runs Start and the first Update before the text is read.
        Engine.Frame();
    }

    [Fact]
    public void Job15_Countdown()
    {
        Countdown(0, 2);
        Assert.Equal("0:02", counter.TimerText.text);
        // 55 frames are 1.1 s, enough to cross one second boundary down from 2 s but not two. The
        // next 50 frames add 1 s and reach zero.
        Engine.Frames(55);
        Assert.Equal("0:01", counter.TimerText.text);
        Assert.False(counter.GameFail.activeSelf);
        // Cleared so that Single counts only the request made when the time runs out.
        CcClass.requests.Clear();
        Engine.Frames(50);
        Assert.Equal("0:00", counter.TimerText.text);
        Assert.True(counter.GameFail.activeSelf);
        Assert.Single(CcClass.requests);
        // Two more seconds leave the text at zero rather than going below it.
        Engine.Frames(100);
        Assert.Equal("0:00", counter.TimerText.text);
    }

    [Fact]
    public void TheCountdownTakesAMinuteAtZeroSecondsAndPadsOnlyBelowTen()
    {
        Countdown(3, 0);
        Assert.Equal("3:00", counter.TimerText.text);
        // 3:00 minus 1.1 s shows 2:59. The minute is borrowed, and seconds of ten or more get no
        // padding.
        Engine.Frames(55);
        Assert.Equal("2:59", counter.TimerText.text);
    }

    GameTime clock;
    GamePlayManager manager;

    void Clock(int storedLevel)
    {
        Load(() =>
        {
            // Stored before Game() so that the level is in the prefs when the manager and clock
            // wake.
            PlayerPrefs.SetInt(GameConstants.keyForLevel, storedLevel);
            manager = Game();
            clock = manager._GameTime;
            // Built with RectTransform so that the bar's rectTransform scale can be read.
            clock.timeBar = new GameObject("bar", typeof(RectTransform), typeof(Image)).GetComponent<Image>();
        });
        Engine.Frame();
    }

    [Fact]
    public void Job16_LevelClockAndGameOver()
    {
        Clock(2);
        // Level 2 gives 130 s, and level 1 gives 120 s in the next test. After one frame 129.98 s
        // remain, shown as minutes, seconds and hundredths without padding, and the bar scales to
        // 129.98 / 130.
        Assert.Equal(130, clock.levelTime);
        Assert.Equal("2:9:98", clock.timeText.text);
        Assert.Equal(129.98f / 130, clock.timeBar.rectTransform.localScale.x, 4);
        manager.GameIsPased = true;
        clock.levelTimeRemaining = 70;
        Engine.Frames(10);
        // Pausing sets the time scale to 0, so deltaTime is 0 and the remaining 70 s do not move.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("1:10:0", clock.timeText.text);
        manager.GameIsPased = false;
        Engine.Frames(10);
        // 10 frames of 0.02 s take 0.2 s off 70.
        Assert.Equal(69.8f, clock.levelTimeRemaining, 3);
        CcClass.requests.Clear();
        // One frame of 0.02 s leaves about 0.003 s, which the text already shows as 0:0. The fail
        // dialog is checked only after the 50 further frames.
        clock.levelTimeRemaining = 0.023f;
        Engine.Frame();
        Assert.Equal("0:0", clock.timeText.text);
        Engine.Frames(50);
        Assert.True(manager._FailDialouge.activeSelf);
        Assert.False(manager._SuccessDialouge.activeSelf || clock.timeEnabled);
        Assert.Single(CcClass.requests);
    }

    [Fact]
    public void TheClockStartsAtLevelOneWithoutAStoredLevelAndCountsOnlyWhileEnabled()
    {
        Clock(0);
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.keyForLevel));
        Assert.Equal(120, clock.levelTime);
        // A disabled clock gets no Update, so five frames leave the remaining time as it was.
        clock.enabled = false;
        float left = clock.levelTimeRemaining;
        Engine.Frames(5);
        Assert.Equal(left, clock.levelTimeRemaining);
        clock.enabled = true;
        Engine.Frames(5);
        Assert.True(clock.levelTimeRemaining < left);
        manager.GameOver(GameOverState.Success);
        Assert.True(manager._SuccessDialouge.activeSelf);
        Assert.False(manager._FailDialouge.activeSelf);
    }

    Health health;
    HealthManager healthManager;
    ScaleBarByHealth bar;

    void Player()
    {
        Load(() =>
        {
            var player = Obj("player");
            health = player.AddComponent<Health>();
            player.AddComponent<BodyCollision>()._health = health;
            manager = Game();
            healthManager = Add<HealthManager>();
            healthManager._GamePlayManager = manager;
            healthManager._PlayerHealth = health;
            bar = Add<ScaleBarByHealth>();
            bar._health = health;
            bar._bar = bar.gameObject.AddComponent<Image>();
            bar._text = bar.gameObject.AddComponent<TextMesh>();
        });
        Engine.Frame();
    }

    [Fact]
    public void Job17_Health()
    {
        Player();
        Assert.Equal("100 %", bar._text.text);
        // A hit at speed 11 empties the health and fails the game, while the next test's speed of
        // 10 leaves the health whole.
        Hit(health, "wall", 11);
        Assert.True(health.getHealth() <= 0);
        Assert.Equal(0, bar._bar.fillAmount);
        Assert.Equal("0 %", bar._text.text);
        Assert.True(manager._FailDialouge.activeSelf);
        // Reset restores full health, the bar, a time scale of 1 and the level clock.
        healthManager.ResetHealth();
        Assert.Equal(1, health.getHealth());
        Assert.Equal(1, bar._bar.fillAmount);
        Assert.Equal(1, Time.timeScale);
        Assert.True(manager._GameTime.timeEnabled);
    }

    [Fact]
    public void SlowHitsAndHealthAboveZeroDoNotFail()
    {
        Player();
        Hit(health, "wall", 10);
        Assert.Equal(1, health.getHealth());
        // Half the health shows 50 % and is still above zero, so no fail dialog appears.
        health.DecreaseHealth(0.5f);
        Assert.Equal("50 %", bar._text.text);
        Assert.False(manager._FailDialouge.activeSelf);
    }

    [Fact]
    public void Job19_Environment()
    {
        Environment environment = null;
        Load(() =>
        {
            environment = Add<Environment>();
            environment.mainLight = Obj("light", false);
            environment.skydome = Obj("sky", false);
        });
        var announced = new System.Collections.Generic.List<Environment.EnvironmentStates>();
        // Subscribed after the scene is built but before the first frame, so the state set at
        // startup is heard too. Six settings in all give five announcements, so one of the last
        // two level settings announces nothing.
        Environment.EnvoirnmentStateChangeEvent += announced.Add;
        Engine.Frame();
        Assert.True(environment.mainLight.activeSelf && environment.skydome.activeSelf && RenderSettings.fog);
        environment.ChangeEnvironment(Environment.EnvironmentStates.night);
        Assert.False(environment.mainLight.activeSelf || environment.skydome.activeSelf || RenderSettings.fog);
        environment.ChangeEnvironment(Environment.EnvironmentStates.sunny);
        Assert.True(environment.mainLight.activeSelf && !RenderSettings.fog);
        // Level 5 gives a foggy night: light off, fog on.
        PlayerPrefs.SetInt(GameConstants.keyForLevel, 5);
        environment.SetEnvoinmentAccordingToLevel();
        Assert.False(environment.mainLight.activeSelf);
        Assert.True(RenderSettings.fog);
        PlayerPrefs.SetInt(GameConstants.keyForLevel, 15);
        environment.SetEnvoinmentAccordingToLevel();
        PlayerPrefs.SetInt(GameConstants.keyForLevel, 30);
        environment.SetEnvoinmentAccordingToLevel();
        Assert.Equal(new[] { Environment.EnvironmentStates.sunnyFoggy, Environment.EnvironmentStates.night, Environment.EnvironmentStates.sunny,
            Environment.EnvironmentStates.nightFoggy, Environment.EnvironmentStates.sunnyFoggy }, announced);
        Assert.Equal(Environment.EnvironmentStates.sunnyFoggy, Environment.CurrentEnvironment);
    }

    [Fact]
    public void Job20_Audio()
    {
        var music = new AudioClip();
        var click = new AudioClip();
        // The music is set before Awake. The assertions show it starts playing, looped, only at
        // the first frame.
        Load(() => Add<BackGroundAudioHelper>()._PlayOnStart = music);
        var audio = Z.ZAudioManager.Instance;
        Assert.False(audio.musicSource.isPlaying);
        Engine.Frame();
        Assert.Same(music, audio.musicSource.clip);
        Assert.True(audio.musicSource.isPlaying && audio.musicSource.loop);
        audio.PlaySound(click);
        // A sound goes out as a single one-shot on the other source, which is not looped.
        Assert.Equal(click, audio.soundSource.oneShots.Single());
        Assert.False(audio.soundSource.loop);
    }

    [Fact]
    public void Job21_Screenshot()
    {
        HighResScreenShot shot = null;
        Load(() =>
        {
            shot = Add<HighResScreenShot>();
            shot.sscamera = MainCamera();
            shot.resWidth = 40;
            shot.resHeight = 30;
        });
        // Both ways of taking a shot, holding K through a frame and calling TakeHiResShot, must
        // pass the same file checks.
        foreach (var take in new Action[] { () => Input.SetKey(KeyCode.K, true), () => shot.TakeHiResShot() })
        {
            Application.openedURL = null;
            take();
            Engine.Frame();
            // Releasing K after the frame keeps the next pass and the final frame from seeing it
            // held.
            Input.SetKey(KeyCode.K, false);
            var file = Application.openedURL;
            Assert.StartsWith(Path.Combine(Application.dataPath, "screen_40x30_"), Path.GetFullPath(file));
            var png = File.ReadAllBytes(file);
            File.Delete(file);
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
            // Bytes 19 and 23 are the low bytes of the PNG header's big-endian width and height,
            // here 40 and 30.
            Assert.Equal(40, png[19]);
            Assert.Equal(30, png[23]);
            // After the shot the camera renders to the screen again, and no render texture stays
            // active.
            Assert.Null(shot.sscamera.targetTexture);
            Assert.Null(RenderTexture.active);
        }
        // With no key held and no call made, a frame writes no file.
        Application.openedURL = null;
        Engine.Frame();
        Assert.Null(Application.openedURL);
    }
}
