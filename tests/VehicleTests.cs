using CnControls;
using UnityEngine;
using Xunit;
using static Host;

public class VehicleTests
{
    /// <summary>Holds the axis until the angle stops changing, then releases it; returns where it stopped.</summary>
    static float Push(string axis, float value, GameObject part)
    {
        CnInputManager.SetAxis(axis, value);
        float last;
        int frames = 0;
        do
        {
            last = Pitch(part);
            Engine.Frame();
            Assert.True(++frames < 500, axis + " never stopped");
        } while (Pitch(part) != last);
        CnInputManager.SetAxis(axis, 0);
        Engine.Frame();
        return last;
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
        return arms;
    }

    [Fact]
    public void Job04_CraneArms()
    {
        var arms = Crane();
        Assert.Equal(6, Push("VerticalBend", -1, arms.gameObject));
        Assert.Equal(339, Push("VerticalBend", 1, arms.gameObject));
        Assert.Equal(6, Push("VerticalBucket", -1, arms.arm1));
        Assert.Equal(21, Push("VerticalElevet", -1, arms.arm3));
        CnInputManager.SetAxis("VerticalRotate", 1);
        Engine.Frames(10);
        Assert.Equal(10, arms.MainBody.transform.localEulerAngles.y, 3);
        CnInputManager.SetAxis("VerticalRotate", 0);
        Engine.Frame();
        arms.OnPushArm2RotationDown();
        arms.OnPushMainBodyRotationLeft();
        Engine.Frames(4);
        arms.OnReleaseArm2RotationDown();
        arms.OnReleaseMainBodyRotationLeft();
        Engine.Frames(4);
        Assert.Equal(343, Pitch(arms.gameObject), 3);
        Assert.Equal(6, arms.MainBody.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void CraneArmsStopAtTheirLimitsAndMoveBackWhenPushedTheOtherWay()
    {
        var arms = Crane();
        Assert.Equal(299, Push("VerticalBucket", 1, arms.arm1));
        Engine.Frames(5);
        Assert.Equal(299, Pitch(arms.arm1), 3);
        Assert.Equal(6, Push("VerticalBucket", -1, arms.arm1));
        Assert.Equal(339, Push("VerticalElevet", 1, arms.arm3));
        CnInputManager.SetAxis("VerticalBend", -0.2f);
        Engine.Frames(5);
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
            blade.BullDozer.transform.localEulerAngles = new Vector3(345, 0, 0);
        });
        return blade;
    }

    [Fact]
    public void Job05_BulldozerBlade()
    {
        var blade = Bulldozer();
        Assert.Equal(356, Push("Vertical", -1, blade.BullDozer), 3);
        Assert.Equal(329, Push("Vertical", 1, blade.BullDozer), 3);
        blade.OnPushBullDozerArmDown();
        Engine.Frames(3);
        blade.OnReleaseBullDozerArmDown();
        Engine.Frames(3);
        Assert.Equal(332, Pitch(blade.BullDozer), 3);
    }

    [Fact]
    public void BulldozerBladeRaisesOnlyAfterALoweringAndIgnoresTheDeadZone()
    {
        var blade = Bulldozer();
        CnInputManager.SetAxis("Vertical", 1);
        Engine.Frames(3);
        Assert.Equal(345, Pitch(blade.BullDozer), 3);
        CnInputManager.SetAxis("Vertical", -0.3f);
        Engine.Frames(3);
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
        Assert.InRange(Push("Vertical", -1, bed.gameObject), 0, 1);
        Assert.InRange(Push("Vertical", 1, bed.gameObject), 319, 320);
        Assert.InRange(Pitch(bed.backWindow), 350, 360);
        Assert.InRange(Push("Vertical", -1, bed.gameObject), 0, 1);
        Assert.InRange(Pitch(bed.backWindow), 0, 10);
        bed.OnPushUp();
        Engine.Frames(3);
        bed.OnReleaseUp();
        Engine.Frames(3);
        Assert.InRange(Pitch(bed.gameObject), 357, 359);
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
        Assert.Equal(2, Height(), 3);
    }
}
