/*
 * Helpers with which the tests build scenes and feed in events. Load starts a fresh run, registers
 * the build delegate as a scene and loads it, so everything made inside build is wired before any
 * Awake or OnEnable. The other helpers make objects, a main camera and a game manager. They fake
 * triggers and collisions by sending the message with a new collider.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds test scenes the way the engine loads them: objects made and wired first, then Awake and OnEnable.
/// </summary>
static class Host
{
    public static void Load(Action build, string name = "Test")
    {
        // Engine's state is static and shared by all tests, so each Load first clears scenes,
        // prefs, input and time.
        Engine.NewRun();
        Engine.RegisterScene(name, build);
        Engine.LoadScene(name);
    }

    public static GameObject Obj(string name = "obj", bool active = true, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    public static GameObject[] Objs(int count) => Array.ConvertAll(new GameObject[count], _ => Obj("item", false));

    public static T Add<T>(string name = null) where T : Component => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

    public static Camera MainCamera()
    {
        var cam = new GameObject("Main Camera", typeof(Camera), typeof(AudioSource), typeof(VehicleCamera)) { tag = "MainCamera" };
        return cam.GetComponent<Camera>();
    }

    /// <summary>A collider with this name and tag enters (or leaves) the target's trigger.</summary>
    public static void Trigger(Component target, string name, string tag = "Untagged", string message = "OnTriggerEnter")
    {
        var other = new GameObject(name) { tag = tag }.AddComponent<BoxCollider>();
        target.gameObject.SendMessage(message, other);
    }

    public static void Hit(Component target, string name, float speed = 1, string tag = "Untagged")
    {
        var other = new GameObject(name) { tag = tag }.AddComponent<BoxCollider>();
        // The collision carries a relative velocity of speed along x, which the game uses to tell
        // hard hits from soft ones.
        target.gameObject.SendMessage("OnCollisionEnter", new Collision(other, new Vector3(speed, 0, 0)));
    }

    /// <summary>A GamePlayManager with its dialogs and level clock.</summary>
    public static GamePlayManager Game()
    {
        var manager = Add<GamePlayManager>();
        manager._SuccessDialouge = Obj("success", false);
        manager._FailDialouge = Obj("fail", false);
        manager._GameTime = manager.gameObject.AddComponent<GameTime>();
        manager._GameTime.timeText = manager.gameObject.AddComponent<UnityEngine.UI.Text>();
        manager._GameTime._gamePlayManager = manager;
        return manager;
    }

    /// <summary>
    /// Reads the local pitch wrapped into [0, 360), so a pitch of -5 reads 355.
    /// </summary>
    public static float Pitch(GameObject go) => go.transform.localEulerAngles.x;
}
