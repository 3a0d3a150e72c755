// The host's part of the engine: it builds each scene with the objects that the scripts bind, runs
// frames, and between them gives the player's input. Every result comes from the game's scripts.
using System;
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

static class Program
{
    /// <summary>
    /// Each builder sets these fields to the objects of its scene and Walk reads them, so a field
    /// is only meaningful once its scene has been built.
    /// </summary>
    static MainMenuControler menu;
    static LevelController levelSelection;
    static GameObject crane, arm2, bucket, craneCamera, pickCamera, parkingSpot, parkingBar, arrow, levelComplete;
    static Ui ui;
    static GameTime clock;
    static BackGroundAudioHelper music;
    static OnUp liftTrigger;
    static OnReachAtPickPoint pickPointTrigger;
    static OnDesOfLifter destination;

    static int Main()
    {
        // Each builder is handed to the engine with the scene name that Walk and the scripts ask
        // for, such as LevelSelection after Play.
        Engine.NewRun();
        Engine.RegisterScene("MainMenu", BuildMainMenu);
        Engine.RegisterScene("LevelSelection", BuildLevelSelection);
        Engine.RegisterScene("GamePlay", BuildGamePlay);
        try
        {
            Walk();
        }
        catch (InvalidOperationException e)
        {
            // A WaitFor timeout, or any other InvalidOperationException, prints its message and
            // gives exit code 1; other exception types are not caught here.
            Console.WriteLine("FAILED: " + e.Message);
            return 1;
        }
        Console.WriteLine("> The walk is done.");
        return 0;
    }

    static void Walk()
    {
        // The menu gets two frames before any input.
        Engine.LoadScene("MainMenu");
        Engine.Frames(2);
        Step("The player holds Escape in the main menu.");
        // Under the Input stub the key counts as down from the next frame, so GetKeyDown sees it
        // in exactly one frame while GetKey stays true until the release below.
        Input.SetKey(KeyCode.Escape, true);
        WaitFor(() => menu.Exit.activeSelf, "the exit prompt");
        Input.SetKey(KeyCode.Escape, false);
        Step("The player presses No.");
        // Button handlers are called directly, as the UI would call them on a click.
        menu.OnNo();
        WaitFor(() => !menu.Exit.activeSelf, "the exit prompt hidden");
        Step("The player presses Play.");
        menu.OnPlayMode(1);
        WaitFor(() => Engine.sceneName == "LevelSelection", "the level selection");

        // The check reads the in-memory PlayerPrefs; any value other than 10 makes the walk fail
        // after 500 frames.
        Engine.Frame();
        WaitFor(() => PlayerPrefs.GetInt("UnlockLevels") == 10, "ten levels unlocked on first run");
        Step("The player chooses level 3.");
        levelSelection.OnLevelSelect(3);
        WaitFor(() => Engine.sceneName == "GamePlay", "the GamePlay scene");

        // BuildGamePlay leaves the crane inactive, so this waits for a script to switch it on.
        WaitFor(() => crane.activeInHierarchy, "the crane set up for stored level 3");
        // Instance finds the audio manager or creates one; isPlaying turns true only after Play
        // with a non-null clip.
        WaitFor(() => Z.ZAudioManager.Instance.musicSource.isPlaying, "the music");
        Engine.Frames(10);
        Step("The clock reads " + clock.timeText.text + "; the crane arrow turns to yaw " + arrow.transform.eulerAngles.y.ToString("F0") + ".");
        Step("The player pauses the game.");
        ui.OnPause();
        // The comparison below is exact, so the pause check holds only if nothing changed the
        // remaining time during the ten frames.
        float paused = clock.levelTimeRemaining;
        Engine.Frames(10);
        WaitFor(() => ui.Pause.activeSelf && clock.levelTimeRemaining == paused, "the pause menu with the clock stopped");
        Step("The player resumes.");
        ui.OnResume();
        WaitFor(() => clock.levelTimeRemaining < paused, "the clock running again");

        Step("The crane's front enters the parking spot and stays.");
        // One OnTriggerEnter message carries a new collider named frontCollider; no OnTriggerStay
        // message is sent.
        parkingSpot.SendMessage("OnTriggerEnter", Collider("frontCollider"));
        // The bar is built inactive, so its half of the condition holds from the start; the crane
        // camera, also built inactive, is what must change.
        WaitFor(() => craneCamera.activeSelf && !parkingBar.activeSelf, "the crane camera after the bar filled");
        Step("The player pushes the bend stick down.");
        // The axis keeps this value until it is set again.
        CnInputManager.SetAxis("VerticalBend", -1);
        float last = -1;
        // last starts at -1 so the first reading cannot match; the wait ends when two readings one
        // frame apart are equal and above 0. For example, readings of 30, 32.5 and 32.5 end the
        // wait on the third check.
        WaitFor(() => { float now = arm2.transform.localEulerAngles.x; bool still = now == last; last = now; return still && now > 0; }, "arm2 stopped at its limit");
        // Setting the axis back to 0 ends the input for later frames.
        CnInputManager.SetAxis("VerticalBend", 0);
        Step("Arm2 stopped at " + last.ToString("F0") + " degrees.");
        Step("The bucket reaches the pick point.");
        // The collider carries the pick point's name but sits on a new object, not on the
        // PickPoint object built for the scene.
        bucket.SendMessage("OnTriggerEnter", Collider("PickPoint"));
        WaitFor(() => pickCamera.activeSelf, "the pick-point camera");
        Step("The crate is lifted.");
        liftTrigger.gameObject.SendMessage("OnTriggerEnter", Collider("Crate_L"));
        // BuildGamePlay set the trigger's target to the pick point, so this needs a script to
        // point it at the destination object.
        WaitFor(() => liftTrigger.OnLiffted && pickPointTrigger.target == destination.gameObject, "the arrow retargeted to the destination");
        Step("The crate reaches its destination.");
        destination.gameObject.SendMessage("OnTriggerEnter", Collider("Crate_L"));
        WaitFor(() => levelComplete.activeSelf, "the level-complete screen");
        // One more frame runs with the screen shown before Next is pressed.
        Engine.Frame();
        Step("The level-complete screen is shown.");
        Step("The player presses Next.");
        ui.OnNext();
        WaitFor(() => Engine.sceneName == "LevelSelection", "the level selection again");
        Step("The level selection is loaded again.");
    }

    static void Step(string text) => Console.WriteLine("> " + text);

    static void WaitFor(Func<bool> condition, string what)
    {
        // The condition is checked before each frame, up to 500 frames: if it is true at once no
        // frame runs, and if it turns true after 3 frames there are 4 checks and 3 frames.
        for (int i = 0; i < 500; i++)
        {
            if (condition()) return;
            Engine.Frame();
        }
        // Main catches this and prints which state never came.
        throw new InvalidOperationException(what + " did not come");
    }

    /// <summary>
    /// Each call makes a new object with no parent, carrying a BoxCollider.
    /// </summary>
    static Collider Collider(string name) => new GameObject(name).AddComponent<BoxCollider>();

    static GameObject Obj(string name, bool active = true, GameObject parent = null)
    {
        var go = new GameObject(name);
        // The active state is set before the object is parented.
        go.SetActive(active);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static Camera MainCamera()
    {
        // The MainCamera tag lets Camera.main find this camera while its object is active; every
        // scene builder makes one.
        var go = new GameObject("Main Camera", typeof(Camera), typeof(AudioSource), typeof(VehicleCamera)) { tag = "MainCamera" };
        return go.GetComponent<Camera>();
    }

    static void BuildMainMenu()
    {
        MainCamera();
        menu = Obj("Menu").AddComponent<MainMenuControler>();
        menu.audio = new AudioClip { name = "click" };
        // Exit and Loading start hidden; Walk waits for the exit prompt to be shown and then
        // hidden again.
        menu.Exit = Obj("Exit prompt", false);
        menu.Loading = Obj("Loading", false);
    }

    static void BuildLevelSelection()
    {
        MainCamera();
        levelSelection = Obj("Level selection").AddComponent<LevelController>();
        levelSelection.Levels = Obj("Levels");
        levelSelection.Loading = Obj("Loading", false);
        levelSelection.buttonaudio = new AudioClip { name = "click" };
        // HoverImgs[i] belongs to the button for level i + 1, with ten of each.
        levelSelection.HoverImgs = new Sprite[10];
        for (int i = 0; i < 10; i++)
        {
            var button = Obj("Level " + (i + 1), true, levelSelection.Levels);
            button.AddComponent<Image>().sprite = new Sprite { name = "normal" };
            // Each level button gets a child named Lock.
            Obj("Lock", true, button);
            levelSelection.HoverImgs[i] = new Sprite { name = "hover" };
        }
    }

    static void BuildGamePlay()
    {
        var mainCamera = MainCamera();
        // Both extra cameras start inactive, and Walk takes their activation as the sign that
        // parking and the pick point were reached.
        craneCamera = new GameObject("Crane camera", typeof(Camera), typeof(SmoothFollow));
        craneCamera.SetActive(false);
        pickCamera = new GameObject("Pick-point camera", typeof(Camera), typeof(SmoothFollow));
        pickCamera.SetActive(false);

        // The crane starts inactive with the chain MainBody, arm2, arm1, arm3, Bucket beneath it;
        // Walk watches arm2's local x angle and sends trigger messages to Bucket.
        crane = Obj("Crane", false);
        var body = Obj("MainBody", true, crane);
        arm2 = Obj("arm2", true, body);
        var arms = arm2.AddComponent<CraneArm2>();
        // The speed and the up and down limits for the three arms are handed to the script as
        // plain numbers; Walk only checks that arm2 settles above 0.
        arms.speed = 50;
        arms.LimitForArm2Down = 5;
        arms.LimitForArm2Up = 340;
        arms.LimitForArm1Down = 5;
        arms.LimitForArm1Up = 300;
        arms.LimitForArm3Down = 20;
        arms.LimitForArm3Up = 340;
        arms.MainBody = body;
        arms.arm1 = Obj("arm1", true, arm2);
        arms.arm3 = Obj("arm3", true, arms.arm1);
        bucket = Obj("Bucket", true, arms.arm3);

        var controls = Obj("Crane controls", false);
        var pickPoint = Obj("PickPoint", false);
        pickPoint.transform.position = new Vector3(20, 0, 0);
        var destinationPoint = Obj("Destination", false);
        destinationPoint.transform.position = new Vector3(0, 0, 30);
        destination = destinationPoint.AddComponent<OnDesOfLifter>();
        levelComplete = Obj("Level complete", false);
        var completeScreen = levelComplete.AddComponent<lvlcmplt>();
        completeScreen.rateus = Obj("Rate us", false);
        completeScreen._UIHelper = Obj("UI helper").AddComponent<UIHelper>();
        destination.LevelComplete = levelComplete;

        // Each Levels array holds a single entry, at index 0.
        var levels = Obj("Levels").AddComponent<Levels>();
        levels.camera = mainCamera;
        levels.Vehicles = new[] { crane };
        levels.Controls = new[] { controls };
        levels.PickPoints = new[] { pickPoint };
        levels.DestPoints = new[] { destinationPoint };
        levels.text = new[] { Obj("Crane hint", false) };

        var manager = Obj("Game play").AddComponent<GamePlayManager>();
        manager._SuccessDialouge = Obj("Success", false);
        manager._FailDialouge = Obj("Fail", false);
        // The clock and the manager are given references to each other.
        clock = Obj("Clock").AddComponent<GameTime>();
        // The time text sits on the clock's own object, and Walk prints it after ten frames.
        clock.timeText = clock.gameObject.AddComponent<Text>();
        clock.timeBar = new GameObject("Clock bar", typeof(RectTransform), typeof(Image)).GetComponent<Image>();
        clock._gamePlayManager = manager;
        manager._GameTime = clock;

        ui = Obj("UI").AddComponent<Ui>();
        // Pause starts hidden, and Walk expects OnPause to show it.
        ui.Pause = Obj("Pause menu", false);
        ui.loading = Obj("Loading", false);
        ui.Objective = Obj("Objective");
        ui.buttonaudio = new AudioClip { name = "click" };
        music = Obj("Music").AddComponent<BackGroundAudioHelper>();
        music._PlayOnStart = new AudioClip { name = "music" };

        // Walk reads this arrow's yaw after the level starts.
        arrow = Obj("Crane arrow");
        var craneLevel = Obj("Crane level").AddComponent<CraneLevel>();
        craneLevel.Arrow1 = arrow;
        // The crane level's only target is the pick point.
        craneLevel.Targets = new[] { pickPoint };

        parkingSpot = Obj("Parking spot");
        parkingSpot.AddComponent<BoxCollider>();
        var park = parkingSpot.AddComponent<OnPark>();
        parkingBar = new GameObject("Parking bar", typeof(Image));
        // The parking bar starts empty and hidden.
        parkingBar.GetComponent<Image>().fillAmount = 0;
        parkingBar.SetActive(false);
        park.image = parkingBar;
        park.camera = craneCamera;
        park.MainCamera = mainCamera.gameObject;
        park.target = arm2;
        park.CraneConroller = controls;
        park.CraneUiConroller = Obj("Drive controls");
        park.CraneUiConroller2 = Obj("Arm controls", false);
        park.Crane = crane;
        park.resetPosition = Obj("Crane spot");

        // The script is placed on the bucket, so the OnTriggerEnter message Walk sends to the
        // bucket goes to the object holding it; its target starts as the pick point.
        pickPointTrigger = bucket.AddComponent<OnReachAtPickPoint>();
        pickPointTrigger.camera = pickCamera.GetComponent<Camera>();
        pickPointTrigger.MainCamera = mainCamera;
        pickPointTrigger.target = pickPoint;
        pickPointTrigger.DestinationPoint = destinationPoint;
        pickPointTrigger.Arrow = Obj("Pick arrow");
        pickPointTrigger.CamPosition = Obj("Pick camera spot");

        liftTrigger = Obj("Lift trigger").AddComponent<OnUp>();
        // The lift trigger shares the arrow and camera of the pick-point trigger and keeps a
        // reference to it, which is the object Walk checks after the lift.
        liftTrigger.Arrow = pickPointTrigger.Arrow;
        liftTrigger.Rch = pickPointTrigger;
        liftTrigger.DestinationTarget = destinationPoint;
        liftTrigger.camera = pickPointTrigger.camera;
        liftTrigger.MainCamera = mainCamera;
    }
}
