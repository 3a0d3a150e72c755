/*
 * Exercises several small components in one scene: an escape key handler, a 2D trigger that plays
 * scale animations on the visitor, and two components that write to the console on collision.
 * Console output is captured in a StringWriter and compared line by line.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Host;

public class SmallBehaviourTests
{
    [Fact]
    public void Job25_SmallBehaviours()
    {
        EscapeKeyHandler escape = null;
        ScaleUpOntrigger scaler = null;
        OnCollideWithStone stoneLogger = null;
        newyyyyy tagLogger = null;
        Load(() =>
        {
            escape = Add<EscapeKeyHandler>();
            escape.objectToEnable = Obj("quit prompt", false);
            scaler = Add<ScaleUpOntrigger>();
            scaler.ScaleUpAnimName = "up";
            scaler.ScaleDownAnimName = "down";
            stoneLogger = Add<OnCollideWithStone>();
            tagLogger = Add<newyyyyy>();
        });
        Engine.Frame();
        Input.SetKey(KeyCode.Escape, true);
        Engine.Frame();
        Assert.True(escape.objectToEnable.activeSelf);

        var visitor = Add<Collider2D>("icon");
        var animation = visitor.gameObject.AddComponent<Animation>();
        scaler.gameObject.SendMessage("OnTriggerEnter2D", visitor);
        Assert.True(animation.IsPlaying("up"));
        scaler.gameObject.SendMessage("OnTriggerExit2D", visitor);
        Assert.True(animation.IsPlaying("down"));
        // The plain visitor has no Animation, and the call is expected to complete without
        // throwing.
        scaler.gameObject.SendMessage("OnTriggerEnter2D", Add<Collider2D>("plain"));

        var output = new StringWriter();
        var console = Console.Out;
        // The original writer is restored in finally, so a failing hit cannot leave the console
        // redirected for later tests.
        Console.SetOut(output);
        try
        {
            Hit(stoneLogger, "rock", tag: "Stone");
            Hit(tagLogger, "StoneCheckCollider", tag: "CarneStone");
        }
        finally
        {
            Console.SetOut(console);
        }
        // The final empty entry appears because the last line written ends with a newline too.
        Assert.Equal(new[] { "yesss", "yes;", "CarneStone", "inside", "" }, output.ToString().Split(System.Environment.NewLine));
    }
}
