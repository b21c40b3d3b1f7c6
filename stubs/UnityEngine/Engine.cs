// Stand-in for the Unity engine, which cannot be had here: the player loop, game time, scenes,
// PlayerPrefs and the console. Engine is the host's part: it runs frames, clicks and builds scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const double Step = 1.0 / 60, FixedStep = 0.02, Epsilon = 1e-9;
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Scene names by build index.</summary>
        public static string[] Scenes = new string[0];
        /// <summary>Called with the build index once a scene has loaded, so the host builds its objects.</summary>
        public static Action<int> SceneLoaded;
        /// <summary>What the last OnGUI pass drew, one line a call.</summary>
        public static readonly List<string> Drawn = new List<string>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, MethodInfo method, double due)> invokes = new List<(MonoBehaviour, MethodInfo, double)>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static double time, fixedTime;
        internal static int scene, sceneToLoad = -1;
        static (float x, float y)? click;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal static string SceneName => scene < Scenes.Length ? Scenes[scene] : "";
        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeSelf).ToList();
        internal static List<T> Components<T>() where T : Component => Active().SelectMany(g => g.components.OfType<T>()).ToList();

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Frame()
        {
            Each(false, c => !c.awoken, c => { c.awoken = true; Send(c, "Awake"); });
            Each(true, c => !c.started, c => { c.started = true; Send(c, "Start"); });

            time += Step * Time.timeScale;
            Time.deltaTime = (float)FixedStep;
            while (fixedTime + FixedStep <= time + Epsilon)
            {
                fixedTime += FixedStep;
                Each(true, c => c.started, c => Send(c, "FixedUpdate"));
                Physics.Simulate((float)FixedStep);
            }

            Time.deltaTime = (float)(Step * Time.timeScale);
            Each(true, c => c.started, c => Send(c, "Update"));
            foreach (var agent in Components<AI.NavMeshAgent>()) agent.Move(Time.deltaTime);

            foreach (var due in invokes.Where(i => i.due <= time + Epsilon).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                if (due.target) Call(due.target, due.method, null);
            }

            Drawn.Clear();
            GUI.click = click;
            click = null;
            Each(true, c => c.started, c => Send(c, "OnGUI"));
            GUI.click = null;

            foreach (var due in destroys.Where(d => d.due <= time + Epsilon).ToList())
            {
                destroys.Remove(due);
                due.obj.DestroyNow();
            }

            if (sceneToLoad >= 0)
            {
                foreach (var g in objects.ToList()) g.DestroyNow();
                scene = sceneToLoad;
                sceneToLoad = -1;
                SceneLoaded?.Invoke(scene);
            }
        }

        /// <summary>Runs frames for that many seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step); i++) Frame();
        }

        /// <summary>Queues a click in GUI coordinates (origin top left) for the next OnGUI pass.</summary>
        public static void Click(float x, float y) => click = (x, y);

        /// <summary>Destroys every object and resets time, pending invokes, destroys, clicks and the scene.</summary>
        public static void Clear()
        {
            foreach (var g in objects.ToList()) g.DestroyNow();
            invokes.Clear();
            destroys.Clear();
            Drawn.Clear();
            time = fixedTime = 0;
            Time.timeScale = 1f;
            scene = 0;
            sceneToLoad = -1;
            click = null;
        }

        /// <summary>Calls a message on each behaviour of an active object that passes the test, checked at the call.</summary>
        static void Each(bool enabledOnly, Func<MonoBehaviour, bool> test, Action<MonoBehaviour> action)
        {
            foreach (var c in Components<MonoBehaviour>())
                if (!c.destroyed && c.gameObject.activeSelf && (c.enabled || !enabledOnly) && test(c)) action(c);
        }

        internal static void Send(MonoBehaviour c, string message, params object[] args)
        {
            var key = (c.GetType(), message);
            if (!messages.TryGetValue(key, out var method)) messages[key] = method = c.GetType().GetMethod(message, Flags);
            if (method != null) Call(c, method, args.Length == 0 ? null : args);
        }

        /// <summary>As the engine does, an exception in a script is logged and the frame goes on.</summary>
        static void Call(MonoBehaviour c, MethodInfo method, object[] args)
        {
            try { method.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogError($"{c.GetType().Name}.{method.Name}: {e.InnerException}"); }
        }
    }

    public static class Time
    {
        public static float time => (float)Engine.time;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.scene;
        public static string loadedLevelName => Engine.SceneName;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).ToDictionary(l => l.Substring(0, l.LastIndexOf('=')), l => int.Parse(l.Substring(l.LastIndexOf('=') + 1)))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void Save() => File.WriteAllLines(FileName, Prefs.Select(p => $"{p.Key}={p.Value}"));
        public static void DeleteAll() => Prefs.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        internal static void LogError(object message) => Console.Error.WriteLine(message);
        // There is no renderer, so the debug lines are not drawn.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame; an index outside Engine.Scenes is not in the build and loads nothing.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex >= 0 && sceneBuildIndex < Engine.Scenes.Length)
                Engine.sceneToLoad = sceneBuildIndex;
            else
                Debug.LogError($"Scene {sceneBuildIndex} is not in the build");
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene };
    }
}
