/*
 * Drives the crane, bulldozer, dumper and lifter control components in a scene built through Load,
 * feeding input either through CnInputManager axes or the components' push and release handlers.
 * Each test sets the component's speed and limits, steps Engine frames, then checks the angles or
 * heights it reaches. Hold and Round are shared: Hold runs frames until the reading settles, and
 * Round chains three Holds.
 */
using System;
using CnControls;
using UnityEngine;
using Xunit;
using static Host;

public class VehicleTests
{
    /// <summary>Holds a stick or button until the angle stops changing, then lets go; returns where it stopped.</summary>
    static float Hold(Action push, Action release, GameObject part)
    {
        push();
        float last;
        int frames = 0;
        // Reads before each frame and compares after it, so the loop ends on the first frame that
        // leaves the reading unchanged. The 500-frame assert fails the test rather than looping
        // forever if the part never settles.
        do
        {
            last = Pitch(part);
            Engine.Frame();
            Assert.True(++frames < 500);
        } while (Pitch(part) != last);
        // Releases and runs one frame so the next Hold or axis starts from rest; the returned
        // value is the one read before that frame.
        release();
        Engine.Frame();
        return last;
    }

    static float Push(string axis, float value, GameObject part) =>
        Hold(() => CnInputManager.SetAxis(axis, value), () => CnInputManager.SetAxis(axis, 0), part);

    /// <summary>Up by its button to the top, down to the bottom, and up again.</summary>
    static void Round(GameObject part, float top, float bottom, Action up, Action upRelease, Action down, Action downRelease)
    {
        // The second upward leg checks that the part can leave the bottom limit, not only reach
        // it. Each stop must be within 0.5 degree.
        foreach (var (push, release, end) in new[] { (up, upRelease, top), (down, downRelease, bottom), (up, upRelease, top) })
            Assert.Equal(end, Hold(push, release, part), 0.5);
    }

    CraneArm2 Crane()
    {
        CraneArm2 arms = null;
        Load(() =>
        {
            arms = Obj("arm2").AddComponent<CraneArm2>();
            arms.speed = 50;
            arms.LimitForArm2Down = 5;
            arms.LimitForArm2Up = 340;
            arms.LimitForArm1Down = 5;
            arms.LimitForArm1Up = 300;
            arms.LimitForArm3Down = 20;
            arms.LimitForArm3Up = 340;
            arms.arm1 = Obj("arm1");
            arms.arm3 = Obj("arm3");
            arms.MainBody = Obj("body");
        });
        Engine.Frame();
        return arms;
    }

    [Fact]
    public void Job04_CraneArms()
    {
        var arms = Crane();
        // Expected stops sit one degree inside each limit: arm2's 340 and 5 give 339 and 6, and
        // arm3's lower limit of 20 gives 21.
        Round(arms.gameObject, 339, 6, arms.OnPushArm2RotationUp, arms.OnReleaseArm2RotationUp, arms.OnPushArm2RotationDown, arms.OnReleaseArm2RotationDown);
        Round(arms.arm1, 299, 6, arms.OnPushArm1RotationUp, arms.OnReleaseArm1RotationUp, arms.OnPushArm1RotationDown, arms.OnReleaseArm1RotationDown);
        Round(arms.arm3, 339, 21, arms.OnPushArm3RotationUp, arms.OnReleaseArm3RotationUp, arms.OnPushArm3RotationDown, arms.OnReleaseArm3RotationDown);
        CnInputManager.SetAxis("VerticalRotate", 1);
        Engine.Frames(10);
        // Ten frames at full axis give ten degrees, so the test expects one degree of body turn
        // per frame at speed 50.
        Assert.Equal(10, arms.MainBody.transform.localEulerAngles.y, 3);
        CnInputManager.SetAxis("VerticalRotate", 0);
        Engine.Frame();
        arms.OnPushMainBodyRotationLeft();
        Engine.Frames(4);
        arms.OnReleaseMainBodyRotationLeft();
        Engine.Frames(4);
        // From 10, four held frames bring the body to 6, and the four frames after release leave
        // it there, so releasing must stop the turn.
        Assert.Equal(6, arms.MainBody.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void CraneArmsStopAtTheirLimitsAndMoveBackWhenPushedTheOtherWay()
    {
        var arms = Crane();
        Assert.Equal(299, Push("VerticalBucket", 1, arms.arm1));
        Assert.Equal(6, Push("VerticalBucket", -1, arms.arm1));
        Assert.Equal(339, Push("VerticalElevet", 1, arms.arm3));
        CnInputManager.SetAxis("VerticalBend", -0.2f);
        Engine.Frames(5);
        // At -0.2 on VerticalBend, arm2 must not move over five frames; the comparison is exact.
        Assert.Equal(0, Pitch(arms.gameObject));
    }

    BullDozerArmControls Bulldozer()
    {
        BullDozerArmControls blade = null;
        Load(() =>
        {
            blade = Obj("Bulldozer").AddComponent<BullDozerArmControls>();
            blade.speed = 50;
            blade.LimitForArmUp = 330;
            blade.LimitForArmDown = 355;
            blade.BullDozer = Obj("Blade");
            // Starting at 345 puts the blade between the two limits, which wrap through 360.
            blade.BullDozer.transform.localEulerAngles = new Vector3(345, 0, 0);
        });
        return blade;
    }

    [Fact]
    public void Job05_BulldozerBlade()
    {
        var blade = Bulldozer();
        // Lowering stops one degree past 355, and raising stops one degree short of 330.
        Assert.Equal(356, Push("Vertical", -1, blade.BullDozer), 3);
        Assert.Equal(329, Push("Vertical", 1, blade.BullDozer), 3);
        Round(blade.BullDozer, 329, 356, blade.OnPushBullDozerArmUp, blade.OnReleaseBullDozerArmUp, blade.OnPushBullDozerArmDown, blade.OnReleaseBullDozerArmDown);
    }

    [Fact]
    public void BulldozerBladeRaisesOnlyAfterALoweringAndIgnoresTheDeadZone()
    {
        var blade = Bulldozer();
        CnInputManager.SetAxis("Vertical", 1);
        Engine.Frames(3);
        // From the fresh 345 start, full upward axis leaves the blade in place for three frames.
        Assert.Equal(345, Pitch(blade.BullDozer), 3);
        CnInputManager.SetAxis("Vertical", -0.3f);
        Engine.Frames(3);
        // An axis of -0.3 also moves nothing.
        Assert.Equal(345, Pitch(blade.BullDozer), 3);
    }

    [Fact]
    public void Job06_DumperBed()
    {
        ForLiftingDumperTruck bed = null;
        Load(() =>
        {
            bed = Obj("Bed").AddComponent<ForLiftingDumperTruck>();
            bed.speed = 40;
            bed.BackWindowUpLimit = 350;
            bed.BackWindowDownLimit = 10;
            bed.backWindow = Obj("Back window");
            bed.backWindow.transform.localEulerAngles = new Vector3(10, 0, 0);
        });
        // Raising the bed to about 319.6 must also swing the back window from 10 into 350..360;
        // lowering returns both toward zero.
        Assert.InRange(Push("Vertical", 1, bed.gameObject), 319, 320);
        Assert.InRange(Pitch(bed.backWindow), 350, 360);
        Assert.InRange(Push("Vertical", -1, bed.gameObject), 0, 1);
        Assert.InRange(Pitch(bed.backWindow), 0, 10);
        Round(bed.gameObject, 319.6f, 0.5f, bed.OnPushUp, bed.OnReleaseUp, bed.OnPushDown, bed.OnReleaseDown);
    }

    [Fact]
    public void Job07_Lifter()
    {
        LifterLiftingScript lifter = null;
        Load(() =>
        {
            lifter = Obj("Lifter controls").AddComponent<LifterLiftingScript>();
            lifter.speed = 50;
            lifter.LimitForArmUp = 10;
            lifter.LimitForArmDown = 0;
            lifter.Lifter = Obj("Lifter");
            lifter.Lifter.transform.localPosition = new Vector3(0, 5, 0);
        });
        float Height() => lifter.Lifter.transform.localPosition.y;
        CnInputManager.SetAxis("Vertical", 1);
        Engine.Frames(10);
        // At one unit per frame, the lifter starts from 5, passes its upper limit of 10 and holds
        // at 11. Going down, it holds at -1, one unit below 0, even after five more frames.
        Assert.Equal(11, Height(), 3);
        CnInputManager.SetAxis("Vertical", -1);
        Engine.Frames(20);
        Assert.Equal(-1, Height(), 3);
        Engine.Frames(5);
        Assert.Equal(-1, Height(), 3);
        CnInputManager.SetAxis("Vertical", 0);
        Engine.Frame();
        lifter.OnPushlifterUp();
        Engine.Frames(3);
        lifter.OnReleaselifterUp();
        Engine.Frames(3);
        // Three button frames from -1 give 2, and the three frames after release leave it there.
        Assert.Equal(2, Height(), 3);
    }
}
