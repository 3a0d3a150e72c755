/*
 * Checks the level manager, vehicle manager, score display and ice-removal objectives together.
 * Objectives builds ten linked levels under the level manager and puts two chained objectives in
 * the third. It also adds two vehicles whose controls sit under their own canvas. Blocks are
 * delivered by sending OnTriggerEnter straight to an objective, and scoring is read from both the
 * score text and the "maxscore" PlayerPrefs value.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

public class ObjectiveTests
{
    LevelManager levels;
    VehicalManager vehicles;
    ScoreManager score;
    RemoveIceObjective first, last;
    GameObject[] areas;

    /// <summary>
    /// Each vehicle's controls are a child of a separate object carrying a Canvas, so the tests can
    /// read the sorting order the manager gives that canvas.
    /// </summary>
    static Vehicle Vehicle(string name)
    {
        var vehicle = Add<Vehicle>(name);
        var ui = Obj(name + " ui");
        ui.AddComponent<Canvas>();
        vehicle.VehicleControls = Obj(name + " controls", true, ui);
        vehicle.VehicleCameras = Obj(name + " cameras");
        vehicle.DriverCharacter = Obj(name + " driver");
        vehicle.enableOnActive = new[] { Obj(name + " lights", false) };
        return vehicle;
    }

    /// <summary>
    /// The ice area is reparented under the objective and given two "ice" children, which are
    /// expected to be hidden once the objective is done.
    /// </summary>
    static RemoveIceObjective Objective(GameObject level, string name, int blocks, GameObject area)
    {
        var objective = Obj(name, true, level).AddComponent<RemoveIceObjective>();
        objective.gameObject.AddComponent<BoxCollider>();
        objective.NumberOFBlockToRemove = blocks;
        area.transform.parent = objective.transform;
        Obj("ice", true, area);
        Obj("ice", true, area);
        return objective;
    }

    void Objectives(int storedScore = 0)
    {
        Load(() =>
        {
            PlayerPrefs.SetFloat("maxscore", storedScore);
            // The stored level 3 selects child index 2 of the level manager.
            PlayerPrefs.SetInt(GameConstants.keyForLevel, 3);
            score = Add<ScoreManager>();
            score.scoreText = score.gameObject.AddComponent<Text>();
            vehicles = Add<VehicalManager>();
            vehicles.smgr = score;
            vehicles.vehicals = new[] { Vehicle("loader"), Vehicle("crane") };
            levels = Add<LevelManager>();
            levels.failDialouge = Obj("fail", false);
            levels.SuccessDialouge = Obj("success", false);
            levels.vmgr = vehicles;
            levels._GamePlayManager = Game();
            for (int i = 1; i <= 10; i++) Obj("level " + i, true, levels.gameObject).AddComponent<LinkedLevels>();
            var third = levels.transform.GetChild(2).gameObject;
            areas = new[] { Obj("Area 1"), Obj("Area 2") };
            first = Objective(third, "first", 2, areas[0]);
            last = Objective(third, "last", 1, areas[1]);
            last.isLastObjective = true;
            // The last objective starts inactive and is reachable only through first.next, so it
            // is expected to appear only when first completes.
            last.gameObject.SetActive(false);
            first.next = last.gameObject;
        });
        Engine.Frame();
    }

    /// <summary>
    /// Sends the trigger message directly, so no physics step is involved; the tag decides whether
    /// the objective counts the block.
    /// </summary>
    static GameObject Block(Component objective, string tag = "block")
    {
        var block = new GameObject("block") { tag = tag };
        objective.gameObject.SendMessage("OnTriggerEnter", block.AddComponent<BoxCollider>());
        return block;
    }

    [Fact]
    public void Job18_Objectives()
    {
        Objectives();
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 10).Where(i => levels.levels[i].activeSelf));
        var crane = vehicles.vehicals[1];
        vehicles.ActivateVehicle(crane);
        // The first activation is expected to show a score of 10, and the active vehicle's canvas
        // gets sorting order 1.
        Assert.Equal("10", score.scoreText.text);
        Assert.True(crane.VehicleControls.activeSelf && crane.enableOnActive[0].activeSelf);
        Assert.False(vehicles.vehicals[0].VehicleControls.activeSelf);
        Assert.Equal(1, crane.VehicleControls.transform.parent.GetComponent<Canvas>().sortingOrder);
        var block = Block(first);
        Engine.Frame();
        // Unity's overloaded == reports a destroyed object as null, so this checks that the
        // counted block is removed after one frame.
        Assert.True(block == null);
        // The second block meets first's count of 2. The last objective appears, first's collider
        // is disabled and its ice hidden, but success waits for the last objective.
        Block(first);
        Assert.True(last.gameObject.activeSelf);
        Assert.False(first.GetComponent<BoxCollider>().enabled);
        Assert.All(Enumerable.Range(0, 2), i => Assert.False(areas[0].transform.GetChild(i).gameObject.activeSelf));
        Assert.False(levels.SuccessDialouge.activeSelf);
        Engine.Frame();
        Block(last);
        // Completing the last objective shows both success dialogs, shuts off the crane with its
        // controls and driver, and sets time scale to 0.
        Assert.True(levels.SuccessDialouge.activeSelf && levels._GamePlayManager._SuccessDialouge.activeSelf);
        Assert.False(crane.gameObject.activeSelf || crane.VehicleControls.activeSelf || crane.DriverCharacter.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void BlocksWithOtherTagsStayAndAFailureShowsTheFailDialog()
    {
        Objectives();
        var rock = Block(first, "rock");
        Engine.Frame();
        Assert.True(rock != null && rock.activeSelf);
        // A block with another tag leaves the count at 2 and the next objective hidden.
        Assert.Equal(2, first.NumberOFBlockToRemove);
        Assert.False(last.gameObject.activeSelf);
        var loader = vehicles.vehicals[0];
        vehicles.ActivateVehicle(loader);
        levels.levelFailed(rock);
        Assert.True(levels.failDialouge.activeSelf && levels._GamePlayManager._FailDialouge.activeSelf);
        Assert.False(levels.SuccessDialouge.activeSelf || loader.VehicleControls.activeSelf);
        vehicles.resumeCurrentVehical();
        Assert.True(loader.VehicleControls.activeSelf);
    }

    [Fact]
    public void ActivatingVehiclesScoresAndKeepsTheBestScore()
    {
        Objectives(15);
        vehicles.ActivateVehicle(vehicles.vehicals[0]);
        // Starting from a best of 15, the first activation scores 10 and leaves 15 stored. The
        // second brings the score to 20, which replaces the stored best. Activating by index
        // afterwards is expected to switch vehicles without changing the shown 20.
        Assert.Equal(15, PlayerPrefs.GetFloat("maxscore"));
        vehicles.ActivateVehicle(vehicles.vehicals[1]);
        Assert.Equal(20, PlayerPrefs.GetFloat("maxscore"));
        Assert.False(vehicles.vehicals[0].VehicleControls.activeSelf);
        Assert.Equal(0, vehicles.vehicals[0].VehicleControls.transform.parent.GetComponent<Canvas>().sortingOrder);
        vehicles.ActivateVehicle(0);
        Assert.True(vehicles.vehicals[0].VehicleActive);
        Assert.False(vehicles.vehicals[1].VehicleActive);
        Assert.Equal("20", score.scoreText.text);
    }
}
