/*
 * Drives the main menu, level selection, level complete and in-game button components through
 * scene loads and button calls. LoadMenus starts a new run, registers a setup callback per scene
 * name and loads the first scene. Each load reruns its callback, so menu, selection, speaker and
 * loading refer to the objects of the scene loaded last. Scene changes are checked through
 * Engine.sceneName after a following frame. The PlayerPrefs keys "LevelNo", "UnlockLevels" and
 * "repeat" carry choices from level selection to the complete screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

public class MenuTests
{
    MainMenuControler menu;
    LevelController selection;
    AudioSource speaker;
    GameObject exit, loading, buttons;
    readonly AudioClip click = new AudioClip();
    readonly Sprite normal = new Sprite();
    /// <summary>
    /// Eleven hover sprites, one per level slot; slot n uses hover[n - 1].
    /// </summary>
    readonly Sprite[] hover = Enumerable.Range(0, 11).Select(_ => new Sprite()).ToArray();

    void LoadMenus(string first)
    {
        Engine.NewRun();
        Engine.RegisterScene("MainMenu", () =>
        {
            speaker = MainCamera().GetComponent<AudioSource>();
            menu = Add<MainMenuControler>();
            menu.Exit = exit = Obj("Exit", false);
            menu.Loading = loading = Obj("Loading", false);
            menu.audio = click;
        });
        Engine.RegisterScene("LevelSelection", () =>
        {
            speaker = MainCamera().GetComponent<AudioSource>();
            selection = Add<LevelController>();
            selection.Levels = buttons = Obj("Levels");
            selection.Loading = loading = Obj("Loading", false);
            selection.buttonaudio = click;
            selection.HoverImgs = hover;
            // For each of the eleven slots, creates a ButtonN child of Levels with an Image and
            // gives it a child named Lock. It then walks back up from the Lock to set the button's
            // sprite to the shared normal sprite.
            for (int i = 0; i < 11; i++) Obj("Lock", true, Obj("Button" + (i + 1), true, buttons).AddComponent<Image>().gameObject).transform.parent.GetComponent<Image>().sprite = normal;
        });
        Engine.RegisterScene("GamePlay", () => { });
        Engine.LoadScene(first);
        Engine.Frame();
    }

    /// <summary>
    /// Slots are 1-based, so slot 3 is child index 2.
    /// </summary>
    GameObject Button(int slot) => buttons.transform.GetChild(slot - 1).gameObject;

    [Fact]
    public void Job01_MainMenu()
    {
        LoadMenus("MainMenu");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Input.SetKey(KeyCode.Escape, true);
        Engine.Frame();
        Assert.True(exit.activeSelf);
        menu.OnNo();
        Assert.False(exit.activeSelf);
        // OnExit followed by OnYes is expected to leave the exit prompt shown and request
        // quitting.
        menu.OnExit();
        menu.OnYes();
        Assert.True(exit.activeSelf && Application.quitRequested);
        menu.OnButtonSound();
        Assert.Equal(click, speaker.oneShots.Single());
        menu.OnRateUs();
        Assert.Equal("market://details?id=" + Application.identifier, Application.openedURL);
        menu.OnMoreApps();
        Assert.Equal("market://search?q=pub:" + Application.companyName, Application.openedURL);
        // The request list is cleared so the single entry checked next comes from OnPlayMode
        // alone.
        CcClass.requests.Clear();
        menu.OnPlayMode(1);
        Assert.True(loading.activeSelf);
        Assert.Single(CcClass.requests);
        Engine.Frame();
        Assert.Equal("LevelSelection", Engine.sceneName);
    }

    [Fact]
    public void Job02_LevelSelection()
    {
        LoadMenus("LevelSelection");
        // On a fresh run ten slots count as unlocked. The locks of slots 1 to 10 are therefore
        // hidden, and only slot 11 stays locked.
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockLevels"));
        Assert.All(Enumerable.Range(1, 10), slot => Assert.False(Button(slot).transform.GetChild(0).gameObject.activeSelf));
        Assert.True(Button(11).transform.GetChild(0).gameObject.activeSelf);
        selection.OnLevelSelect(3);
        Assert.Same(hover[2], Button(3).GetComponent<Image>().sprite);
        Assert.Contains(click, speaker.oneShots);
        Assert.True(loading.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
        // A normal slot stores its own number as the level and 0 for repeat.
        Assert.Equal(0, PlayerPrefs.GetInt("repeat"));
        Engine.Frame();
        Assert.Equal("GamePlay", Engine.sceneName);
    }

    [Fact]
    public void LockedButtonsDoNothingEarlierChoicesGetTheirSpriteBackAndBackAndSteerSwitchMenus()
    {
        LoadMenus("LevelSelection");
        // Slot 11 is locked, so selecting it shows no loading screen, plays no click and changes
        // no sprite.
        selection.OnLevelSelect(11);
        Assert.False(loading.activeSelf);
        Assert.Empty(speaker.oneShots);
        Assert.Same(normal, Button(11).GetComponent<Image>().sprite);
        selection.OnLevelSelect(2);
        selection.OnLevelSelect(5);
        // Choosing slot 5 after slot 2 restores slot 2's normal sprite.
        Assert.Same(normal, Button(2).GetComponent<Image>().sprite);
        Assert.Same(hover[4], Button(5).GetComponent<Image>().sprite);
        selection.OnBack();
        Engine.Frame();
        Assert.Equal("MainMenu", Engine.sceneName);
        // Here menu is the component created by the MainMenu callback during this reload, not the
        // one from an earlier load.
        menu.SelectSteer(2);
        Assert.True(loading.activeSelf);
        Engine.Frame();
        Assert.Equal("LevelSelection", Engine.sceneName);
    }

    /// <summary>
    /// Slots 7 to 10 replay an earlier level (7 plays 2, 8 plays 6, 9 plays 4, 10 plays 3) with
    /// repeat set to 1. UnlockLevels is first set to the slot so that slot is the newest one
    /// unlocked. Completing it then unlocks slot + 1, capped at 10, and only slot 8 asks for a
    /// rating. For example, slot 9 plays level 4 and leaves UnlockLevels at 10.
    /// </summary>
    [Theory]
    [InlineData(7, 2)]
    [InlineData(8, 6)]
    [InlineData(9, 4)]
    [InlineData(10, 3)]
    public void RepeatSlotsPlayTheirLevelAndCompleteAsTheirSlot(int slot, int level)
    {
        LoadMenus("LevelSelection");
        PlayerPrefs.SetInt("UnlockLevels", slot);
        selection.OnLevelSelect(slot);
        Assert.Equal(level, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal(1, PlayerPrefs.GetInt("repeat"));
        var complete = CompleteScreen();
        Assert.Equal(slot == 8, complete.rateus.activeSelf);
        Assert.Equal(slot == 10 ? 10 : slot + 1, PlayerPrefs.GetInt("UnlockLevels"));
    }

    /// <summary>
    /// Builds the complete screen inactive and activates it only after rateus and _UIHelper are
    /// assigned, so anything run on activation sees both. One frame then runs before the component
    /// is returned.
    /// </summary>
    lvlcmplt CompleteScreen()
    {
        var screen = Obj("LevelComplete", false);
        var complete = screen.AddComponent<lvlcmplt>();
        complete.rateus = Obj("RateUs", false);
        complete._UIHelper = Add<UIHelper>();
        screen.SetActive(true);
        Engine.Frame();
        return complete;
    }

    [Fact]
    public void Job13_LevelComplete()
    {
        Load(() => { });
        // Completing level 2 with two levels unlocked is expected to ask for a rating and raise
        // UnlockLevels to 3.
        PlayerPrefs.SetInt("LevelNo", 2);
        PlayerPrefs.SetInt("UnlockLevels", 2);
        var complete = CompleteScreen();
        Assert.True(complete.rateus.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevels"));
        complete.OnYes();
        Assert.False(complete.rateus.activeSelf);
        Assert.Equal("market://details?id=" + Application.identifier, Application.openedURL);
        complete.rateus.SetActive(true);
        complete.OnNo();
        Assert.False(complete.rateus.activeSelf);
    }

    [Fact]
    public void ReplayingAnEarlierLevelUnlocksNothingAndAsksNoRating()
    {
        Load(() => { });
        PlayerPrefs.SetInt("LevelNo", 3);
        PlayerPrefs.SetInt("UnlockLevels", 5);
        // Level 3 completed with five unlocked gives no rating prompt and leaves UnlockLevels at
        // 5.
        Assert.False(CompleteScreen().rateus.activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockLevels"));
    }

    [Fact]
    public void Job14_InGameButtons()
    {
        Ui ui = null;
        Engine.NewRun();
        Engine.RegisterScene("GamePlay", () =>
        {
            ui = Add<Ui>();
            ui.Pause = Obj("Pause", false);
            ui.loading = Obj("Loading", false);
            ui.Objective = Obj("Objective");
            ui.buttonaudio = click;
        });
        foreach (var scene in new[] { "MainMenu", "LevelSelection" }) Engine.RegisterScene(scene, () => { });
        Engine.LoadScene("GamePlay");
        Engine.Frame();
        ui.OnOK();
        Assert.False(ui.Objective.activeSelf);
        CcClass.requests.Clear();
        ui.OnPause();
        Assert.True(ui.Pause.activeSelf);
        Assert.Single(CcClass.requests);
        Assert.Equal(0, Time.timeScale);
        ui.OnResume();
        Assert.False(ui.Pause.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Three clicks are expected, one each from OnOK, OnPause and OnResume, played through the
        // shared audio manager's source.
        Assert.Equal(3, Z.ZAudioManager.Instance.soundSource.oneShots.Count(c => c == click));
        // Each navigation button is pressed from a paused time scale of 0 and is expected to
        // restore 1 and show loading before the scene changes. Reloading GamePlay reruns its
        // callback and replaces ui, so the later presses act on the new Ui.
        foreach (var (press, scene) in new (System.Action, string)[] { (() => ui.OnRestart(), "GamePlay"), (() => ui.OnHome(), "MainMenu"), (() => ui.OnNext(), "LevelSelection") })
        {
            Time.timeScale = 0;
            var loadingScreen = ui.loading;
            press();
            Assert.True(loadingScreen.activeSelf);
            Assert.Equal(1, Time.timeScale);
            Engine.Frame();
            Assert.Equal(scene, Engine.sceneName);
        }
    }
}
