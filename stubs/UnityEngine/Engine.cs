// Stand-in for the Unity engine's running of a scene (engine stand-in; Unity is not rebuilt): time,
// input from the host, the application and screen settings, the console, and EngineHost, the
// engine's part that a host (the player program, the tests) calls to run one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The engine's part of running a scene: the scene's objects and behaviours, and the frame loop
    /// that a host drives with the time and the input of each frame.
    /// </summary>
    public static class EngineHost
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static string levelToLoad;

        /// <summary>Builds the scene of the given name; called at the end of a frame that asked for it.</summary>
        public static Action<string> SceneBuilder;

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float resumeAt;

            /// <summary>Runs to the next yield; false when the routine has ended.</summary>
            public bool Step()
            {
                bool more;
                try
                {
                    more = routine.MoveNext();
                }
                catch (Exception e)
                {
                    Print(e);
                    return false;
                }
                WaitForSeconds wait = more ? routine.Current as WaitForSeconds : null;
                resumeAt = wait == null ? 0 : Time.time + wait.seconds;
                return more;
            }
        }

        /// <summary>Empties the scene, the input and the clock, so that each run starts clean.</summary>
        public static void Reset()
        {
            ClearScene();
            Time.time = Time.deltaTime = 0;
            Input.held = Input.heldBefore = new HashSet<KeyCode>();
            Input.mousePosition = Vector3.zero;
            Random.generator = new System.Random(0);
            Resources.loaded.Clear();
        }

        /// <summary>
        /// Runs one frame of the given length: the mouse at a pixel (from the bottom left), whether
        /// its left button is down, and the keys held. Start comes before a behaviour's first
        /// Update; then the coroutines and OnGUI run. A level asked for during the frame is loaded
        /// at its end.
        /// </summary>
        public static void RunFrame(float deltaTime, Vector3 mousePosition, bool mouseButton, params KeyCode[] keys)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.heldBefore = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            if (mouseButton) Input.held.Add(KeyCode.Mouse0);
            Input.mousePosition = mousePosition;

            // Routines started during this frame's updates resume from the next frame on.
            Coroutine[] waiting = coroutines.ToArray();
            foreach (MonoBehaviour b in Running())
            {
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
                if (IsRunning(b)) Call(b, "Update");
            }
            foreach (Coroutine c in waiting)
            {
                if (c.owner.destroyed) coroutines.Remove(c);
                else if (IsRunning(c.owner) && Time.time >= c.resumeAt && !c.Step()) coroutines.Remove(c);
            }
            foreach (MonoBehaviour b in Running()) Call(b, "OnGUI");

            objects.RemoveAll(go => go.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            if (levelToLoad != null)
            {
                string level = levelToLoad;
                ClearScene();
                SceneBuilder(level);
            }
        }

        static void ClearScene()
        {
            foreach (GameObject go in objects) go.MarkDestroyed();
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            levelToLoad = null;
        }

        static MonoBehaviour[] Running() { return behaviours.Where(IsRunning).ToArray(); }

        static bool IsRunning(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>Calls a behaviour's own method of that name, public or private, if it has one.</summary>
        internal static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Print(e.InnerException);
            }
        }

        /// <summary>An exception as the engine's console prints it; the frame goes on.</summary>
        static void Print(Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float fixedTime { get { return time; } }
    }

    public enum KeyCode { Escape = 27, F1 = 282, F2 = 283, F3 = 284, F4 = 285, F10 = 291, Mouse0 = 323 }

    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown }

    /// <summary>The host's input of the current frame: keys held now and on the frame before.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }
        public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Unknown; } }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldBefore.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && heldBefore.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && GetKey(KeyCode.Mouse0); }
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }
        public static string dataPath { get; set; }
        public static string persistentDataPath { get; set; }

        /// <summary>No browser is opened: the address is printed.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        /// <summary>Loaded at the end of the current frame.</summary>
        public static void LoadLevel(string name) { EngineHost.levelToLoad = name; }
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        /// <summary>The editor's lines: nothing is drawn.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0) { }
    }

    public static class GUI
    {
        /// <summary>Nothing is drawn.</summary>
        public static void Label(Rect position, string text) { }
    }

    public enum FullScreenMovieControlMode { CancelOnInput = 1 }

    public static class Handheld
    {
        /// <summary>The device's movie player is not rebuilt: the movie's name is printed.</summary>
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Console.WriteLine("PlayFullScreenMovie: " + path);
        }
    }

    public enum iPhoneScreenOrientation { Unknown, Portrait, PortraitUpsideDown }

    public static class iPhoneSettings
    {
        public static iPhoneScreenOrientation screenOrientation { get; set; }
    }
}
