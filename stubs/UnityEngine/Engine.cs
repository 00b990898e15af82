// Stand-in for the Unity engine: the frame loop, time, input, scenes and the parts that only keep
// what they are given (animation, sprites, sound, UI, gizmos). It renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's side: it builds scenes, holds the input for a frame and runs the frames.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static Action<string> buildScene;
        public static string scene;
        public static bool quit;
        internal static string pendingScene;
        internal static double time;
        internal static readonly List<(MonoBehaviour b, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly Dictionary<GameObject, double> destroys = new Dictionary<GameObject, double>();

        public static void Start(string sceneName)
        {
            Time.timeScale = 1;
            time = 0;
            quit = false;
            Hold(0);
            Input.before.Clear();
            Gizmos.drawn.Clear();
            Load(sceneName);
        }

        static void Load(string sceneName)
        {
            foreach (GameObject o in objects)
                o.destroyed = true;
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            Physics2D.Clear();
            pendingScene = null;
            scene = sceneName;
            buildScene?.Invoke(sceneName);
        }

        // A prefab is not in the scene: the loop doesn't run it and no search finds it.
        public static GameObject Prefab(GameObject g)
        {
            objects.Remove(g);
            foreach (Transform c in g.transform.children)
                Prefab(c.gameObject);
            return g;
        }

        public static void Hold(float horizontal, params KeyCode[] keys)
        {
            Input.horizontal = horizontal;
            Input.held = new HashSet<KeyCode>(keys);
        }

        public static void Frame()
        {
            time += Time.deltaTime;
            List<GameObject> live = objects.Where(o => o.activeInHierarchy).ToList();
            List<MonoBehaviour> scripts = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            // Awake runs here on the first frame an enabled script is seen, just before Start;
            // Unity calls Awake as soon as the object is created or the component is added, and
            // also for a disabled script on an active object.
            foreach (MonoBehaviour b in scripts.Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in scripts.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and the physics step run exactly once per frame here; Unity runs
                // them zero or more times per frame, depending on the time that has passed.
                Run(scripts, "FixedUpdate");
                Physics2D.Step(live);
            }
            Run(scripts, "Update");
            foreach (var i in invokes.Where(i => i.at <= time).ToList())
            {
                invokes.Remove(i);
                if (i.b)
                    Call(i.b, i.method);
            }
            foreach (var d in destroys.Where(d => d.Value <= time).ToList())
                Kill(d.Key);
            Input.before = Input.held;
            if (pendingScene != null)
                Load(pendingScene);
        }

        static void Run(List<MonoBehaviour> scripts, string message)
        {
            foreach (MonoBehaviour b in scripts)
                if (b && b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, message);
        }

        // Unity's messages are found by name, private ones too. As in Unity, a value of another type
        // than the parameter's (an int for a float) is not converted: the message is not delivered.
        internal static void Call(MonoBehaviour b, string message, object value = null)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return;
            ParameterInfo[] p = m.GetParameters();
            if (p.Length > 0 && value != null && !p[0].ParameterType.IsInstanceOfType(value))
                return;
            m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, p.Length == 0 ? null : new[] { value }, null);
        }

        // The earliest time asked for wins; a destroy without delay happens at the end of the frame.
        internal static void Destroy(GameObject g, float t)
        {
            if (!destroys.TryGetValue(g, out double at) || time + t < at)
                destroys[g] = time + t;
        }

        static void Kill(GameObject g)
        {
            destroys.Remove(g);
            g.destroyed = true;
            objects.Remove(g);
            foreach (Transform c in g.transform.children)
                Kill(c.gameObject);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// A fixed 0.02 s per frame scaled by timeScale, whereas Unity's deltaTime in Update is the
        /// measured frame time.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public enum KeyCode { Space, Mouse0, LeftAlt, LeftShift, Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        internal static float horizontal;

        /// <summary>
        /// Returns the held value at once, without the smoothing that Unity's default Horizontal
        /// axis applies.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public class Animator : Behaviour
    {
        public string state;
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void Play(string stateName) => state = stateName;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        /// <summary>
        /// isPlaying is never reset here, unlike Unity, where it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class Gizmos
    {
        public static Color color;
        public static readonly List<(string shape, Color color, Vector3 from, Vector3 to)> drawn = new List<(string, Color, Vector3, Vector3)>();

        public static void DrawLine(Vector3 from, Vector3 to) => drawn.Add(("line", color, from, to));
        public static void DrawSphere(Vector3 center, float radius) => drawn.Add(("sphere", color, center, center + new Vector3(radius, 0, 0)));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is changed at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
