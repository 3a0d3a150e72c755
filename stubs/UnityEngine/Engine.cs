// Stand-in for Unity (UnityEngine), not the engine: the player loop, coroutines, scenes and time.
// Engine's public members are the host's side: what Unity's player would do for the game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds of one frame at a time scale of 1.</summary>
        public const float FrameTime = 0.02f;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static string pendingScene;
        static bool loading;

        /// <summary>The name of the scene loaded last.</summary>
        public static string sceneName { get; private set; }

        /// <summary>Starts a new run: no scene, no builders, no prefs, no input, time at zero.</summary>
        public static void NewRun()
        {
            Unload();
            builders.Clear();
            pendingScene = sceneName = null;
            PlayerPrefs.DeleteAll();
            Input.Reset();
            CnControls.CnInputManager.Reset();
            Application.Reset();
            Time.timeScale = 1;
            Time.time = 0;
            Time.frameCount = 0;
        }

        /// <summary>Registers what makes the named scene's objects.</summary>
        public static void RegisterScene(string name, Action build) => builders[name] = build;

        /// <summary>Loads the named scene now: the objects go, the builder makes the new ones, then Awake and OnEnable run.</summary>
        public static void LoadScene(string name)
        {
            if (!builders.TryGetValue(name, out var build)) throw new InvalidOperationException("Scene '" + name + "' is not registered");
            Unload();
            loading = true;
            try { build(); }
            finally { loading = false; }
            sceneName = name;
            foreach (var go in scene.ToList()) Refresh(go);
        }

        internal static void RequestLoad(string name) => pendingScene = name;

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        /// <summary>One frame: Start, Update, coroutines, LateUpdate, end of frame, destroys, a scene load.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            var behaviours = scene.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => b.live && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            // Only Start, Update and LateUpdate are called here. FixedUpdate never runs in this
            // stub, unlike Unity, which calls it on its fixed timestep before Update.
            foreach (var b in behaviours.Where(b => b.live && b.started)) Call(b, "Update");
            StepRoutines(false);
            foreach (var b in behaviours.Where(b => b.live && b.started)) Call(b, "LateUpdate");
            StepRoutines(true);
            foreach (var obj in pendingDestroy.Distinct().ToList()) DestroyNow(obj);
            pendingDestroy.Clear();
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        static void Unload()
        {
            foreach (var go in scene.Where(go => go.transform.parent == null).ToList()) DestroyNow(go);
            scene.Clear();
            routines.Clear();
            pendingDestroy.Clear();
        }

        /// <summary>
        /// Destroying here calls OnDisable on live behaviours but never OnDestroy, which Unity
        /// calls on each destroyed behaviour that has been awake.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.Dead) return;
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                Refresh(go);
                scene.Remove(go);
            }
            else if (obj is Component c)
            {
                Refresh(c);
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>Calls Awake on first activation, and OnEnable or OnDisable when a behaviour's live state changes.</summary>
        internal static void Refresh(GameObject go)
        {
            foreach (var c in go.components.ToList()) Refresh(c);
            foreach (var child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        internal static void Refresh(Component c)
        {
            if (!(c is Behaviour b) || loading || (object)c.gameObject == null) return;
            bool active = !c.Dead && c.gameObject.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            bool live = active && b.enabled;
            if (live == b.live) return;
            b.live = live;
            Call(b, live ? "OnEnable" : "OnDisable");
        }

        /// <summary>Calls the named method of the component's class or its bases, private ones too.</summary>
        internal static void Call(Component target, string methodName, object value = null)
        {
            for (var t = target.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                var method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == methodName && m.GetParameters().Length <= 1)
                    .OrderByDescending(m => m.GetParameters().Length == (value == null ? 0 : 1)).FirstOrDefault();
                if (method == null) continue;
                try { method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value }); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                return;
            }
        }

        class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public float until;
            public int frame;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { owner = owner };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                var e = r.stack.Peek();
                if (!e.MoveNext())
                {
                    r.stack.Pop();
                    continue;
                }
                if (e.Current is IEnumerator inner)
                {
                    r.stack.Push(inner);
                    continue;
                }
                r.wait = e.Current;
                r.frame = Time.frameCount;
                if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
                return;
            }
            routines.Remove(r);
        }

        static void StepRoutines(bool endOfFrame)
        {
            foreach (var r in routines.ToList())
            {
                if (r.owner.Dead || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                    continue;
                }
                bool ready = endOfFrame ? r.wait is WaitForEndOfFrame
                    : r.wait is WaitForSeconds ? Time.time >= r.until
                    : !(r.wait is WaitForEndOfFrame) && r.frame < Time.frameCount;
                if (ready) Advance(r);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// deltaTime is a fixed 0.02 s times timeScale in this stub, unlike Unity, where it is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime => Engine.FrameTime * timeScale;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }
}
