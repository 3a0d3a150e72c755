/*
 * Checks the components that end a level or count stones when something enters their trigger or
 * collides with them. Triggers gives each component its own completion object. The drill feeds
 * stones into a separate truck component through _OnPlaccingStoneInD_Truck, so its count does not
 * mix with the plain truck's. HandOver builds the level 7 switch from crane to dumper truck. Timed
 * outcomes are checked by stepping frames on either side of the expected moment.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class TriggerTests
{
    OnDesOfLifter lifterDestination;
    OnPlaccingStoneInD_Truck truck, drillTruck;
    DrillManager drill;
    OnReachBullDozer bulldozer;
    OnStoneOnGround ground;
    WinningLevel5 win5;
    NoBalance balance;
    readonly AudioClip drilling = new AudioClip();

    void Triggers()
    {
        Load(() =>
        {
            lifterDestination = Add<OnDesOfLifter>();
            lifterDestination.LevelComplete = Obj("complete", false);
            truck = Add<OnPlaccingStoneInD_Truck>();
            truck.LevelComplete = Obj("complete", false);
            drillTruck = Add<OnPlaccingStoneInD_Truck>();
            drillTruck.LevelComplete = Obj("complete", false);
            drill = Add<DrillManager>();
            drill._OnPlaccingStoneInD_Truck = drillTruck;
            drill._DrillAnim = drill.gameObject.AddComponent<Animation>();
            drill._DrillAnimName = "drill";
            drill._Drilling = drilling;
            drill._particalPrefab = Obj("Sparks");
            drill._particalSpawn_pos = Obj("spawn");
            drill._particalSpawn_pos.transform.position = new Vector3(1, 2, 3);
            bulldozer = Add<OnReachBullDozer>();
            bulldozer.LevelComplete = Obj("complete", false);
            ground = Add<OnStoneOnGround>();
            ground.LevelCompl = Obj("complete", false);
            win5 = Add<WinningLevel5>();
            win5.LevelCompl = Obj("complete", false);
            balance = Add<NoBalance>();
            balance.image = Obj("no balance", false);
        });
        Engine.Frame();
    }

    /// <summary>
    /// Sends a collision message to the drill with a new stone collider, tagged "CarneStone" unless
    /// another tag is given.
    /// </summary>
    static GameObject Stone(DrillManager drill, string tag = "CarneStone")
    {
        var stone = new GameObject("stone") { tag = tag }.AddComponent<BoxCollider>();
        drill.gameObject.SendMessage("OnCollisionEnter", new Collision(stone, Vector3.zero));
        return stone.gameObject;
    }

    [Fact]
    public void Job11_WinAndFailTriggers()
    {
        Triggers();
        Trigger(lifterDestination, "Crate_L");
        Trigger(bulldozer, "rock", "Stone1");
        Trigger(win5, "frontCollider");
        Hit(balance, "Terrain");
        Assert.True(lifterDestination.LevelComplete.activeSelf && bulldozer.LevelComplete.activeSelf && win5.LevelCompl.activeSelf && balance.image.activeSelf);
        Trigger(truck, "stone", "CarneStone");
        Trigger(ground, "stone", "DupmerTruckSTones");
        // Each stone counted while drilling is expected to be hidden, play the drilling clip once
        // and spawn sparks at the spawn point, whose y of 2 is checked.
        drill.StartDrilling();
        Assert.True(drill._DrillAnim.IsPlaying("drill"));
        var stones = Enumerable.Range(0, 3).Select(_ => Stone(drill)).ToArray();
        Assert.Equal(3, drillTruck._StoneCount);
        Assert.All(stones, s => Assert.False(s.activeSelf));
        Assert.Equal(3, Z.ZAudioManager.Instance.soundSource.oneShots.Count(c => c == drilling));
        Assert.Equal(2, GameObject.Find("Sparks(Clone)").transform.position.y);
        // With three stones, both truck completions are expected between 95 and 105 frames later,
        // and the ground completion between 105 and 155.
        Engine.Frames(95);
        Assert.False(truck.LevelComplete.activeSelf || drillTruck.LevelComplete.activeSelf);
        Engine.Frames(10);
        Assert.True(truck.LevelComplete.activeSelf && drillTruck.LevelComplete.activeSelf);
        Assert.False(ground.LevelCompl.activeSelf);
        Engine.Frames(50);
        Assert.True(ground.LevelCompl.activeSelf);
    }

    [Fact]
    public void TheDrillCountsStonesOnlyWhileDrilling()
    {
        Triggers();
        // This stone arrives before StartDrilling and is expected to be ignored, as is the one
        // tagged "Stone"; only the two later stones count and play sound.
        var early = Stone(drill);
        drill.StartDrilling();
        var rock = Stone(drill, "Stone");
        Stone(drill);
        Stone(drill);
        Assert.Equal(2, drillTruck._StoneCount);
        Assert.True(early.activeSelf && rock.activeSelf);
        Assert.Equal(2, Z.ZAudioManager.Instance.soundSource.oneShots.Count);
        Engine.Frames(150);
        // Two stones are not expected to complete the drill truck even after 150 frames, unlike
        // the three in Job11.
        Assert.False(drillTruck.LevelComplete.activeSelf);
    }

    [Fact]
    public void WinAndFailTriggersIgnoreOtherObjects()
    {
        // Every input here is a near miss of one Job11 accepts, such as "Crate" for "Crate_L" or
        // "Stone2" for "Stone1", so none is expected to complete anything within 200 frames.
        Triggers();
        Trigger(lifterDestination, "Crate");
        Trigger(bulldozer, "rock", "Stone2");
        Trigger(win5, "backCollider");
        Hit(balance, "Road");
        Trigger(truck, "stone", "Stone");
        Trigger(ground, "stone", "CarneStone");
        Engine.Frames(200);
        Assert.False(lifterDestination.LevelComplete.activeSelf || bulldozer.LevelComplete.activeSelf || win5.LevelCompl.activeSelf);
        Assert.False(balance.image.activeSelf || truck.LevelComplete.activeSelf || ground.LevelCompl.activeSelf);
        // "Lifter" and "floor" are further values the two components accept.
        Trigger(lifterDestination, "Lifter");
        Hit(balance, "floor");
        Assert.True(lifterDestination.LevelComplete.activeSelf && balance.image.activeSelf);
        balance.onexit();
        Assert.False(balance.image.activeSelf);
    }

    StoneCheckColliderLev7 handOver;

    void HandOver()
    {
        Load(() =>
        {
            handOver = Add<StoneCheckColliderLev7>();
            handOver.CraneControls = Obj("crane controls");
            handOver.DumperTrucControls = Obj("truck controls", false);
            handOver.Stones = Obj("stones", false);
            handOver.DumperTruck = Obj("truck");
            handOver.MainCamera = MainCamera();
            // The truck's VehicleControl sits on the truck object, and the crane's on an object of
            // its own.
            handOver.VehicleContOfTruck = handOver.DumperTruck.AddComponent<VehicleControl>();
            handOver.VehicleContOfcrane = Add<VehicleControl>();
            handOver.Dest7Drop = Obj("drop", false);
        });
        Engine.Frame();
    }

    [Fact]
    public void Job12_Level7HandOver()
    {
        HandOver();
        Assert.False(handOver.VehicleContOfTruck.activeControl);
        // A "CarneStone" entering hands control from crane to truck. The stones, truck controls
        // and drop point are shown, the crane controls are hidden, and the camera targets the
        // truck at a distance of 15.9.
        Trigger(handOver, "stone", "CarneStone");
        Assert.True(handOver.Stones.activeSelf && handOver.DumperTrucControls.activeSelf && handOver.Dest7Drop.activeSelf);
        Assert.False(handOver.CraneControls.activeSelf);
        Assert.True(handOver.VehicleContOfTruck.activeControl);
        Assert.False(handOver.VehicleContOfcrane.activeControl);
        var camera = handOver.MainCamera.GetComponent<VehicleCamera>();
        Assert.Same(handOver.DumperTruck.transform, camera.target);
        Assert.Equal(15.9f, camera.distance);
    }

    [Fact]
    public void TheHandOverWaitsForTheCraneStone()
    {
        HandOver();
        // A stone with another tag leaves the crane in control and nothing of the truck side
        // shown.
        Trigger(handOver, "stone", "Stone");
        Assert.True(handOver.CraneControls.activeSelf && handOver.VehicleContOfcrane.activeControl);
        Assert.False(handOver.Stones.activeSelf || handOver.Dest7Drop.activeSelf || handOver.VehicleContOfTruck.activeControl);
    }
}
