// Stand-in for the Unity engine's player loop, not Unity itself: Engine holds the scene and runs its
// frames; Time, Input, Debug and Application are the engine services that the scripts call. Input is
// set by whoever drives the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs frames as Unity does: 0.02 s a frame unless Time.captureFramerate sets another frame rate,
    /// with a physics step of 0.02 s.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static float physicsDue;

        public static bool hasQuit { get; internal set; }

        /// <summary>Drops the scene and starts time and input anew, as at a new run.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                Object.Destroy(go);
            Time.time = 0;
            Time.captureFramerate = 0;
            physicsDue = 0;
            Input.Reset();
            hasQuit = false;
        }

        /// <summary>
        /// Each frame: Start once for each behaviour not started yet, then FixedUpdate once for each
        /// physics step that the frame's time has made due (none, one or more), then Update and
        /// LateUpdate, each only for enabled behaviours on active objects. Nothing runs after a quit.
        /// </summary>
        public static void RunFrames(int count = 1)
        {
            for (int i = 0; i < count && !hasQuit; i++)
            {
                Input.BeginFrame();
                Time.time += Time.deltaTime;
                physicsDue += Time.deltaTime;
                List<MonoBehaviour> scripts = new List<MonoBehaviour>();
                foreach (GameObject go in objects.ToArray())
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour)
                            scripts.Add((MonoBehaviour)c);
                foreach (MonoBehaviour b in scripts)
                {
                    if (Running(b) && !b.started)
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
                }
                Time.inFixedStep = true;
                for (; physicsDue >= Time.fixedDeltaTime; physicsDue -= Time.fixedDeltaTime)
                    SendAll(scripts, "FixedUpdate");
                Time.inFixedStep = false;
                SendAll(scripts, "Update");
                SendAll(scripts, "LateUpdate");
            }
        }

        private static void SendAll(List<MonoBehaviour> scripts, string message)
        {
            foreach (MonoBehaviour b in scripts)
                if (Running(b) && b.started)
                    Send(b, message);
        }

        private static bool Running(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        /// <summary>Calls the script's method of that name, private too; an exception is logged as Unity does.</summary>
        internal static void Send(Component c, string name)
        {
            Type type = c.GetType();
            string key = type.FullName + "." + name;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public const float fixedDeltaTime = 0.02f;

        /// <summary>Frames a second, set by whoever drives the frames; 0 runs one frame a physics step.</summary>
        public static int captureFramerate { get; set; }

        internal static bool inFixedStep;

        /// <summary>The frame's time; in FixedUpdate, the physics step's.</summary>
        public static float deltaTime
        {
            get { return inFixedStep || captureFramerate <= 0 ? fixedDeltaTime : 1f / captureFramerate; }
        }

        /// <summary>Seconds of frame time since the run began.</summary>
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        None,
        A,
        D,
        S,
        W,
        Home,
        Escape,
        Mouse0,
        Mouse1,
        Mouse2
    }

    /// <summary>
    /// Keys and buttons as the driver sets them: held while down, Down only in the first frame after
    /// it went down, Up only in the first frame after it came up.
    /// </summary>
    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static HashSet<KeyCode> released = new HashSet<KeyCode>();
        private static HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static HashSet<KeyCode> up = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKey(string name) { return GetKey(KeyByName(name)); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyByName(name)); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown && held.Add(key))
                pressed.Add(key);
            if (!isDown && held.Remove(key))
                released.Add(key);
        }

        public static void SetMouseButton(int button, bool isDown)
        {
            SetKey(KeyCode.Mouse0 + button, isDown);
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>A key by its name, as "a" or "home".</summary>
        public static KeyCode KeyByName(string name)
        {
            return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
        }

        internal static void BeginFrame()
        {
            down = pressed;
            up = released;
            pressed = new HashSet<KeyCode>();
            released = new HashSet<KeyCode>();
        }

        internal static void Reset()
        {
            held.Clear();
            pressed.Clear();
            released.Clear();
            down.Clear();
            up.Clear();
            axes.Clear();
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>Writes to the console.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>The package name, set by whoever builds the player.</summary>
        public static string bundleIdentifier = "";

        /// <summary>Asks the machine whether any network is up.</summary>
        public static NetworkReachability internetReachability
        {
            get
            {
                return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()
                    ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
        }

        /// <summary>Ends the run: no frame runs after it.</summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.hasQuit = true;
        }
    }
}
