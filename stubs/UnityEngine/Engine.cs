// Stand-in for Unity's engine (not Unity's code): the host's frame loop and scene loading, and the
// static services the scripts call (Application, Time, Screen, PlayerPrefs, Debug, Input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side: Unity's player loop, run one frame at a time.</summary>
    public static class Engine
    {
        public static string[] levels = new string[0];
        public static Action<string> sceneLoader;
        public static bool quit;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pendingLevel;
        internal static double clock;
        static int frame;
        static readonly List<Routine> routines = new List<Routine>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double resumeAt;
        }

        public static void Reset()
        {
            ClearScene();
            pendingLevel = null;
            quit = false;
            clock = 0;
            Time.timeScale = 1;
            Screen.width = 960;
            Screen.height = 640;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Input.Release();
        }

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            // Awake runs here at the start of the first frame in which the object is active, while
            // Unity calls it as soon as the object is created or loaded.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            // FixedUpdate and the physics step run once per frame here, whatever the frame's
            // length, while Unity runs them at a fixed timestep, zero or several times a frame.
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour b in Behaviours())
                    Call(b, "FixedUpdate");
                Physics.Step();
            }
            foreach (MonoBehaviour b in Behaviours())
                Call(b, "Update");
            // A coroutine on an inactive object waits here and carries on when the object is
            // switched back on, while Unity stops an object's coroutines when it is deactivated.
            foreach (Routine r in routines.ToList())
                if (r.frame <= frame && clock >= r.resumeAt && r.owner.gameObject.activeInHierarchy)
                    Resume(r);
            Input.EndFrame();
            if (pendingLevel != null)
                Load();
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Load()
        {
            string name = pendingLevel;
            pendingLevel = null;
            ClearScene();
            Application.loadedLevelName = name;
            Application.loadedLevel = Array.IndexOf(levels, name);
            sceneLoader?.Invoke(name);
        }

        static void ClearScene()
        {
            objects.Clear();
            routines.Clear();
            Physics.touching.Clear();
        }

        internal static void Resume(Routine r)
        {
            routines.Remove(r);
            try
            {
                if (!r.steps.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return;
            }
            r.frame = frame + 1;
            r.resumeAt = clock + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        /// <summary>Calls a script's method by name, as Unity's messages do; what it throws is printed.</summary>
        internal static void Call(MonoBehaviour target, string method, object value = null)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (Exception e)
            {
                Console.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
            }
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }

        /// <summary>The scene goes and the new one is built at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
        public static void LoadLevel(int index) => LoadLevel(Engine.levels[index]);
        /// <summary>
        /// This stub only prints the URL, while Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => Engine.quit = true;
    }

    public enum RuntimePlatform { IPhonePlayer, Android, LinuxPlayer }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.clock;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are lost when the process ends, while Unity saves them
        /// between runs.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
    }

    /// <summary>The host sets the public state; a frame reads it.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly bool[] mouseButtons = new bool[3];
        static readonly bool[] lastMouseButtons = new bool[3];
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> buttons = new HashSet<string>();

        public static bool GetMouseButton(int button) => mouseButtons[button];
        public static bool GetMouseButtonDown(int button) => mouseButtons[button] && !lastMouseButtons[button];
        public static bool GetMouseButtonUp(int button) => !mouseButtons[button] && lastMouseButtons[button];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !lastKeys.Contains(key);
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// An axis or button name that was never set gives 0 or false here, while Unity throws for
        /// one that is not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);

        internal static void EndFrame()
        {
            mouseButtons.CopyTo(lastMouseButtons, 0);
            lastKeys.Clear();
            lastKeys.UnionWith(keys);
        }

        internal static void Release()
        {
            mousePosition = Vector3.zero;
            Array.Clear(mouseButtons);
            Array.Clear(lastMouseButtons);
            keys.Clear();
            lastKeys.Clear();
            touches.Clear();
            axes.Clear();
            buttons.Clear();
        }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public int fingerId;
    }
}
