/*
 * Checks how the level set-up and in-game guidance components react to a stored level number and
 * to collider events. Each fixture helper builds a scene inside Load and assigns every field the
 * components read. It then runs one Engine.Frame before any assertion. The fields set by a helper
 * are reassigned on each call, so a test that calls a helper twice, as the crane arrow test does,
 * checks only the newest objects. Level set-up is judged by which array entries end up active, and
 * the camera and parking components by active flags, follow targets and fill bars that advance
 * over frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;
using static Host;

public class LevelTests
{
    Levels levels;

    /// <summary>
    /// Builds a Levels component with eight placeholders in each array and three spots at x 5, 7
    /// and 8. "LevelNo" is stored before Levels is added, so the value is already present when it
    /// starts. The spot x values differ so the theory below can tell which spot a vehicle was moved
    /// to.
    /// </summary>
    void SetUpLevel(int stored)
    {
        Load(() =>
        {
            PlayerPrefs.SetInt("LevelNo", stored);
            levels = Add<Levels>();
            levels.camera = MainCamera();
            levels.Vehicles = Objs(8);
            levels.Controls = Objs(8);
            levels.PickPoints = Objs(8);
            levels.DestPoints = Objs(8);
            levels.text = Objs(8);
            levels.Crane2Responing = Obj("Crane spot");
            levels.Crane2Responing.transform.position = new Vector3(5, 0, 0);
            levels.Crane2ResponingLev7 = Obj("Crane spot 7");
            levels.Crane2ResponingLev7.transform.position = new Vector3(7, 0, 0);
            levels.BullDozerRespoLev8 = Obj("Bulldozer spot");
            levels.BullDozerRespoLev8.transform.position = new Vector3(8, 0, 0);
            levels.Level8Camera = Obj("Level 8 camera", false);
        });
        Engine.Frame();
    }

    /// <summary>
    /// Returns the indices of the entries whose own active flag is set. For example, it returns [2]
    /// when only the third of eight entries is active, and an empty array when none are shown.
    /// </summary>
    static int[] Shown(GameObject[] items) => Enumerable.Range(0, items.Length).Where(i => items[i].activeSelf).ToArray();

    [Fact]
    public void Job03_LevelSetUp()
    {
        // Stored level 3 is expected to ignore collisions between layers 8 and 9 and to show only
        // entry 0 of every array. The vehicle camera is expected to follow vehicle 0.
        SetUpLevel(3);
        Assert.True(Physics.GetIgnoreLayerCollision(8, 9));
        foreach (var items in new[] { levels.Vehicles, levels.Controls, levels.PickPoints, levels.DestPoints, levels.text })
            Assert.Equal(new[] { 0 }, Shown(items));
        Assert.Same(levels.Vehicles[0].transform, levels.camera.GetComponent<VehicleCamera>().target);
    }

    /// <summary>
    /// Each row gives a stored level, the single vehicle index expected to be shown, the camera
    /// height and the x the vehicle ends at. For example, level 5 shows vehicle 4 with height 2.5
    /// and moves it to the crane spot at x 5, while level 6 uses the bulldozer spot at x 8. Rows
    /// with x 0 expect no move to a spot. Level 3 is covered by Job03.
    /// </summary>
    [Theory]
    [InlineData(1, 2, 5f, 0f)]
    [InlineData(2, 1, 3.5f, 0f)]
    [InlineData(4, 3, 2f, 0f)]
    [InlineData(5, 4, 2.5f, 5f)]
    [InlineData(6, 5, 2f, 8f)]
    [InlineData(7, 6, 2f, 7f)]
    [InlineData(8, 7, 2f, 8f)]
    public void EachStoredLevelSetsUpItsVehicleCameraAndSpot(int stored, int vehicle, float height, float spotX)
    {
        SetUpLevel(stored);
        var camera = levels.camera.GetComponent<VehicleCamera>();
        Assert.Equal(new[] { vehicle }, Shown(levels.Vehicles));
        Assert.Equal(new[] { vehicle }, Shown(levels.text));
        Assert.Same(levels.Vehicles[vehicle].transform, camera.target);
        Assert.Equal(height, camera.height);
        Assert.Equal(spotX, levels.Vehicles[vehicle].transform.position.x);
        // Only levels 6 and 8 are expected to switch on the extra camera.
        Assert.Equal(stored == 6 || stored == 8, levels.Level8Camera.activeSelf);
        // Levels 1 and 4 are expected to show no control set at all, and every other row shows the
        // controls of its own vehicle.
        Assert.Equal(stored == 1 || stored == 4 ? new int[0] : new[] { vehicle }, Shown(levels.Controls));
        Assert.Equal(new[] { vehicle }, Shown(levels.DestPoints));
        // No level in the table is expected to leave a pick point shown.
        Assert.Empty(Shown(levels.PickPoints));
    }

    GameObject dumperArrow, craneArrow, bulldozerArrow, pickArrow;

    /// <summary>
    /// Builds one arrow component of each kind with targets at fixed positions, after storing the
    /// level number the components read. The dumper's single target is at (10,0,0). The crane has
    /// targets at (-10,0,0) and (0,0,-10), and the bulldozer at (0,0,-10) and (10,0,10). The pick
    /// arrow's target is above and ahead at (0,10,10).
    /// </summary>
    void Arrows(int stored)
    {
        Load(() =>
        {
            PlayerPrefs.SetInt("LevelNo", stored);
            // Local helper that creates a named object at the given world position.
            GameObject At(float x, float y, float z)
            {
                var go = Obj("target");
                go.transform.position = new Vector3(x, y, z);
                return go;
            }
            var dumper = Add<Dumperlevel>();
            dumper.Arrow1 = dumperArrow = Obj("arrow");
            dumper.target1 = At(10, 0, 0);
            var crane = Add<CraneLevel>();
            crane.Arrow1 = craneArrow = Obj("arrow");
            crane.Targets = new[] { At(-10, 0, 0), At(0, 0, -10) };
            var bulldozer = Add<BullDozerLevel>();
            bulldozer.Arrow = bulldozerArrow = Obj("arrow");
            bulldozer.target = new[] { At(0, 0, -10), At(10, 0, 10) };
            var pick = Add<OnReachAtPickPoint>();
            pick.MainCamera = MainCamera();
            pick.Arrow = pickArrow = Obj("arrow");
            pick.target = At(0, 10, 10);
        });
        Engine.Frame();
    }

    /// <summary>
    /// Heading in degrees around the world up axis, as Unity reports euler angles in the range 0 to
    /// 360.
    /// </summary>
    static float Yaw(GameObject go) => go.transform.eulerAngles.y;

    [Fact]
    public void Job08_GuidanceArrows()
    {
        Arrows(3);
        // The precision argument compares to three decimal places. Yaw 90 faces +x, toward the
        // dumper's target. The crane's 270 faces its first target (-10,0,0), and the bulldozer's
        // 45 faces its second target (10,0,10). So level 3 is expected to pick a different entry
        // from each array.
        Assert.Equal(90, Yaw(dumperArrow), 3);
        Assert.Equal(270, Yaw(craneArrow), 3);
        Assert.Equal(45, Yaw(bulldozerArrow), 3);
        // A pitch of 315, that is minus 45 degrees, tilts the pick arrow upward toward (0,10,10),
        // which is as far above as it is ahead.
        Assert.Equal(315, Pitch(pickArrow), 3);
    }

    [Fact]
    public void TheCraneArrowFollowsItsLevelAndTheBulldozerArrowRestsOnLevel8()
    {
        // At level 7 the crane arrow turns to 180, facing its second target (0,0,-10).
        Arrows(7);
        Assert.Equal(180, Yaw(craneArrow), 3);
        // At level 8 both arrows are expected to keep a zero heading, and these two values are
        // compared without a precision.
        Arrows(8);
        Assert.Equal(0, Yaw(craneArrow));
        Assert.Equal(0, Yaw(bulldozerArrow));
    }

    GameObject mainCamera, followCamera, level5Camera, backCamera, myCamera, destCamera, pickCamera, arrow, nextTarget, bucketCamera;
    ChangingCam changing;
    ChangingCam2L5 changing5;
    OnBackChangingCam back;
    OnReachAtDest dest;
    OnReachAtPickPoint pick;
    OnUp up;
    OnReachBullDozerAtPickPoint bulldozer;
    CraneBucketCheckColliderr bucket;

    /// <summary>
    /// Builds one instance of every camera-switching component and wires them to shared objects.
    /// Several components use the same main camera, changing and changing5 share one target, and up
    /// reuses the pick camera and refers to pick through Rch. Every extra camera carries Camera,
    /// SmoothFollow and VehicleCamera so each component can read the part it uses.
    /// </summary>
    void Switches()
    {
        GameObject Camera(string name, bool active)
        {
            var go = new GameObject(name, typeof(Camera), typeof(SmoothFollow), typeof(VehicleCamera));
            go.SetActive(active);
            return go;
        }
        Load(() =>
        {
            mainCamera = MainCamera().gameObject;
            changing = Add<ChangingCam>();
            changing.MainCamera = mainCamera;
            changing.camera = followCamera = Camera("follow", false);
            changing.target = Obj("target");
            changing5 = Add<ChangingCam2L5>();
            changing5.MainCamera = mainCamera;
            changing5.camera = level5Camera = Camera("level 5", false);
            changing5.target = changing.target;
            back = Add<OnBackChangingCam>();
            back.MainCamera = backCamera = Camera("back", false);
            back.MyCamera = myCamera = Camera("mine", true);
            dest = Add<OnReachAtDest>();
            dest.MainCamera = mainCamera.GetComponent<Camera>();
            dest.camera = (destCamera = Camera("dest", false)).GetComponent<Camera>();
            pick = Add<OnReachAtPickPoint>();
            pick.MainCamera = dest.MainCamera;
            pick.camera = (pickCamera = Camera("pick", false)).GetComponent<Camera>();
            pick.CamPosition = Obj("spot");
            pick.Arrow = Obj("pick arrow");
            pick.target = Obj("pick point");
            up = Add<OnUp>();
            up.MainCamera = dest.MainCamera;
            up.camera = pick.camera;
            up.Rch = pick;
            up.Arrow = arrow = Obj("arrow");
            up.DestinationTarget = Obj("destination");
            bulldozer = Add<OnReachBullDozerAtPickPoint>();
            bulldozer.camera = dest.MainCamera;
            bucket = Add<CraneBucketCheckColliderr>();
            bucket.camera = bucketCamera = Camera("bucket", false);
            bucket.NextTarget = nextTarget = Obj("Hook");
        });
        Engine.Frame();
    }

    [Fact]
    public void Job09_CameraSwitches()
    {
        Switches();
        // Each trigger in this sequence starts from the state left by the one before, so the main
        // camera is switched back on by hand after the steps that turn it off.
        Trigger(changing, "frontCollider");
        Assert.False(mainCamera.activeSelf);
        Assert.True(followCamera.activeSelf);
        Assert.Same(changing.target.transform, followCamera.GetComponent<SmoothFollow>().target);
        mainCamera.SetActive(true);
        Trigger(changing5, "frontCollider");
        // Unlike ChangingCam, the level 5 variant is expected to keep the main camera on while it
        // also enables its own camera.
        Assert.True(mainCamera.activeSelf && level5Camera.activeSelf);
        Assert.Same(changing.target.transform, level5Camera.GetComponent<SmoothFollow>().target);
        Trigger(back, "frontCollider");
        Assert.True(backCamera.activeSelf);
        Assert.False(myCamera.activeSelf);
        // The back camera is expected to be moved out to a distance of 13.01.
        Assert.Equal(13.01f, backCamera.GetComponent<VehicleCamera>().distance);
        Trigger(dest, "OnDest");
        Assert.False(mainCamera.activeSelf);
        Assert.True(destCamera.activeSelf);
        mainCamera.SetActive(true);
        Trigger(pick, "PickPoint");
        Assert.False(mainCamera.activeSelf);
        Assert.True(pickCamera.activeSelf);
        Assert.Same(pick.CamPosition.transform, pickCamera.GetComponent<SmoothFollow>().target);
        // The lift step relies on pick having been triggered first. Afterwards the pick camera and
        // arrow are expected off and the main camera back on. Pick's target is expected to be
        // replaced by the destination object.
        Trigger(up, "Crate_L");
        Assert.True(mainCamera.activeSelf && up.OnLiffted);
        Assert.False(pickCamera.activeSelf || arrow.activeSelf);
        Assert.Same(up.DestinationTarget, pick.target);
        Trigger(bulldozer, "dozer", "BullDozer");
        // The bulldozer step sets the main vehicle camera's angle to 28; the next test shows 18.3
        // as the untouched value.
        Assert.Equal(28f, mainCamera.GetComponent<VehicleCamera>().Angle);
        Trigger(bucket, "arm", "CraneFrontArmsHook");
        Assert.True(bucketCamera.activeSelf);
        Assert.Same(nextTarget.transform, bucketCamera.GetComponent<SmoothFollow>().target);
    }

    [Fact]
    public void OtherCollidersLeaveTheCamerasAsTheyAre()
    {
        Switches();
        // Each component gets near misses of the values it accepts. "CraneFrontArms" lacks the
        // "Hook" suffix, and "frontCollider " has a trailing space, so the components are expected
        // to compare names exactly.
        foreach (var target in new Component[] { changing, changing5, back, dest, pick, up, bulldozer, bucket })
        {
            Trigger(target, "Other", "CraneFrontArms");
            Trigger(target, "frontCollider ");
        }
        Assert.True(mainCamera.activeSelf && myCamera.activeSelf && arrow.activeSelf);
        Assert.False(followCamera.activeSelf || level5Camera.activeSelf || backCamera.activeSelf || destCamera.activeSelf || pickCamera.activeSelf || bucketCamera.activeSelf);
        Assert.False(up.OnLiffted);
        Assert.Equal(18.3f, mainCamera.GetComponent<VehicleCamera>().Angle);
        // "base" is expected to set OnLiffted just as "Crate_L" does.
        Trigger(up, "base");
        Assert.True(up.OnLiffted);
    }

    OnPark park;
    OnParkingDumperTruck truckSpot;

    /// <summary>
    /// Builds a crane parking spot and a dumper truck parking spot. Each has a bar with fill 0 set
    /// before it is hidden, an inactive follow camera, and the controls and UI the spot swaps when
    /// parking completes. The crane spot also carries a BoxCollider and a reset position at
    /// (3,0,4).
    /// </summary>
    void Parking()
    {
        Load(() =>
        {
            park = Obj("Parking").AddComponent<OnPark>();
            park.gameObject.AddComponent<BoxCollider>();
            park.image = new GameObject("bar", typeof(Image));
            park.image.GetComponent<Image>().fillAmount = 0;
            park.image.SetActive(false);
            park.MainCamera = MainCamera().gameObject;
            park.camera = new GameObject("crane camera", typeof(SmoothFollow));
            park.camera.SetActive(false);
            park.target = Obj("crane target");
            park.CraneConroller = Obj("crane controls");
            park.CraneUiConroller = Obj("drive ui");
            park.CraneUiConroller2 = Obj("arm ui", false);
            park.Crane = Obj("Crane");
            park.resetPosition = Obj("spot");
            park.resetPosition.transform.position = new Vector3(3, 0, 4);
            truckSpot = Add<OnParkingDumperTruck>();
            truckSpot.image = new GameObject("truck bar", typeof(Image));
            truckSpot.image.GetComponent<Image>().fillAmount = 0;
            truckSpot.image.SetActive(false);
            truckSpot.MainCamera = Obj("truck main camera");
            truckSpot.camera = new GameObject("truck camera", typeof(SmoothFollow));
            truckSpot.camera.SetActive(false);
            truckSpot.target = Obj("truck");
            truckSpot.TruckConroller = Obj("truck controls", false);
            truckSpot.TruckUiConroller = Obj("truck ui");
        });
        Engine.Frame();
    }

    /// <summary>
    /// Reads the fill amount of the bar's Image, which ranges from 0 to 1.
    /// </summary>
    static float Fill(GameObject bar) => bar.GetComponent<Image>().fillAmount;

    [Fact]
    public void Job10_Parking()
    {
        Parking();
        Trigger(park, "frontCollider");
        Trigger(truckSpot, "Body_LOD0");
        Assert.True(park.image.activeSelf && truckSpot.image.activeSelf);
        // Both spots are entered in the same frame, so their bars advance together. After 25
        // frames the crane bar is expected to be half full.
        Engine.Frames(25);
        Assert.Equal(0.5f, Fill(park.image), 3);
        // With 52 frames in total, parking is expected to finish. The crane spot swaps cameras and
        // UI, moves the crane to the reset position's z of 4, follows the crane target and removes
        // its own collider.
        Engine.Frames(27);
        Assert.False(park.MainCamera.activeSelf || park.image.activeSelf || park.CraneUiConroller.activeSelf);
        Assert.True(park.camera.activeSelf && park.CraneUiConroller2.activeSelf);
        Assert.Equal(4, park.Crane.transform.position.z);
        Assert.Same(park.target.transform, park.camera.GetComponent<SmoothFollow>().target);
        Assert.Null(park.GetComponent<BoxCollider>());
        Assert.False(truckSpot.MainCamera.activeSelf || truckSpot.TruckUiConroller.activeSelf);
        Assert.True(truckSpot.camera.activeSelf && truckSpot.TruckConroller.activeSelf);
        // The truck camera is expected at a follow height of 7.
        Assert.Equal(7, truckSpot.camera.GetComponent<SmoothFollow>().height);
    }

    [Fact]
    public void LeavingTheSpotEarlyEmptiesTheBarAndOtherCollidersDoNotFillIt()
    {
        Parking();
        // "rearCollider" and "Crate" are values the spots ignore, so ten frames leave both bars
        // empty. Accepted names then enter, ten frames pass, and both exit. After 60 more frames
        // the bars are expected back at 0 with no switch made, so leaving before completion resets
        // the progress.
        Trigger(park, "rearCollider");
        Trigger(truckSpot, "Crate");
        Engine.Frames(10);
        Assert.Equal(0, Fill(park.image));
        Assert.Equal(0, Fill(truckSpot.image));
        Trigger(park, "frontCollider");
        Trigger(truckSpot, "dumper truck (1)");
        Engine.Frames(10);
        Trigger(park, "frontCollider", message: "OnTriggerExit");
        Trigger(truckSpot, "anything", message: "OnTriggerExit");
        Engine.Frames(60);
        Assert.Equal(0, Fill(park.image));
        Assert.Equal(0, Fill(truckSpot.image));
        Assert.True(park.MainCamera.activeSelf && truckSpot.MainCamera.activeSelf);
        Assert.False(park.camera.activeSelf || park.image.activeSelf || truckSpot.TruckConroller.activeSelf);
    }
}
