// Plain stand-in for the Unity engine's player loop (not the engine): scene loading through the
// builders that the host registers, frames, coroutines, repeated invokes and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the stand-in: it registers scene builders and runs frames.</summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string Scene, Pending;
        public static bool Quitting;
        public static float time;
        static int frame;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();

        internal class Repeat
        {
            public MonoBehaviour owner;
            public string method;
            public float next, rate;
        }

        public static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);

        /// <summary>Destroys the current scene's objects (OnDestroy on those that woke) and builds the named one.</summary>
        public static void Load(string name)
        {
            Pending = null;
            foreach (var b in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToArray())
                Call(b, "OnDestroy");
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            Scene = name;
            Console.WriteLine("[scene] " + name);
            Scenes[name]();
        }

        /// <summary>Keeps a built object out of the scene, as a prefab is.</summary>
        public static GameObject Prefab(GameObject g)
        {
            g.Unlist();
            return g;
        }

        public static void Frame()
        {
            if (Pending != null)
                Load(Pending);
            frame++;
            var live = new List<MonoBehaviour>();
            foreach (var g in Active().ToArray())
                foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!b.awoken)
                    {
                        // OnEnable comes here even for a behaviour whose enabled is false, unlike
                        // Unity, which calls only Awake then. Awake also waits for the next Frame
                        // here, instead of coming at creation.
                        b.awoken = true;
                        Call(b, "Awake");
                        Call(b, "OnEnable");
                    }
                    live.Add(b);
                }
            foreach (var b in live.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator e)
                    b.StartCoroutine(e);
            }
            foreach (var b in live.Where(b => b.enabled && objects.Contains(b.gameObject)))
                Call(b, "Update");
            time += FrameTime;
            foreach (var r in invokes.ToArray())
                if (invokes.Contains(r) && time >= r.next)
                {
                    r.next += r.rate;
                    Call(r.owner, r.method);
                }
            Resume(false);
            Resume(true);
            Input.EndFrame();
        }

        public static void Wait(float seconds)
        {
            for (var end = time + seconds; time < end - 0.001f && !Quitting;)
                Frame();
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var c in routines.ToArray())
                if (routines.Contains(c) && c.endOfFrame == endOfFrame && (endOfFrame || c.frame != frame) && time >= c.until)
                    Step(c);
        }

        internal static void Step(Coroutine c)
        {
            c.frame = frame;
            c.until = 0;
            c.endOfFrame = false;
            try
            {
                if (!c.routine.MoveNext())
                {
                    routines.Remove(c);
                    return;
                }
            }
            catch (Exception e)
            {
                routines.Remove(c);
                Console.WriteLine("[exception] " + e);
                return;
            }
            if (c.routine.Current is WaitForSeconds w)
                c.until = time + w.seconds;
            c.endOfFrame = c.routine.Current is WaitForEndOfFrame;
        }

        /// <summary>Calls a message method by name, as the engine does, and logs what it throws.</summary>
        internal static object Call(MonoBehaviour b, string method, object value = null)
        {
            var args = value == null ? Type.EmptyTypes : new[] { value.GetType() };
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
            try
            {
                return m?.Invoke(b, value == null ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("[exception] " + e.InnerException);
                return null;
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float until;
        internal int frame;
        internal bool endOfFrame;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool held, down, up;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>
        /// The button argument is ignored in this stub, so every button reads as the one mouse that
        /// Mouse sets, unlike Unity, which tracks each button apart.
        /// </summary>
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => down;
        public static bool GetMouseButtonUp(int button) => up;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        /// <summary>The host's side: input for the coming frame.</summary>
        public static void Press(KeyCode key) => keys.Add(key);

        public static void Mouse(Vector3 position, bool pressed)
        {
            mousePosition = position;
            down = pressed && !held;
            up = !pressed && held;
            held = pressed;
        }

        internal static void EndFrame()
        {
            down = up = false;
            keys.Clear();
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer in this stub, where Unity gives the platform the player actually runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// A fixed "1.0" here, unlike Unity, which returns the version set in the player settings.
        /// </summary>
        public static string version => "1.0";

        /// <summary>The folder named by PERSISTENT_DATA_PATH, else one under the user's local data.</summary>
        public static string persistentDataPath => Directory.CreateDirectory(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "wordgame")).FullName;

        public static void LoadLevel(string name) => Engine.Pending = name;
        /// <summary>
        /// Only sets a flag that ends Engine.Wait, whereas Unity shuts the player down.
        /// </summary>
        public static void Quit() => Engine.Quitting = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Pending = sceneName;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var l in listeners.ToArray())
                l();
        }

        internal UnityEvent Copy()
        {
            var e = new UnityEvent();
            e.listeners.AddRange(listeners);
            return e;
        }
    }
}

namespace UnityEditor
{
    /// <summary>Only for the `using UnityEditor` of SCREENSHOT_TYPE.cs: the namespace must exist.</summary>
    static class Namespace { }
}
