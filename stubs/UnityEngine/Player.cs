// Stand-in for the Unity player (UnityEngine.dll): scene loading, saved preferences, input and time,
// and EngineHost, the part of the engine that a host program drives: it holds the scene's objects,
// builds a loaded level with the builder the host gave for its name, and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Application {
        public static string loadedLevelName { get; internal set; }
        public static bool isPlaying { get; internal set; }

        /// <summary>Loads after the frame. A level the host has no builder for is refused, as one
        /// missing from the build would be.</summary>
        public static void LoadLevel(string name) {
            if (EngineHost.scenes.ContainsKey(name)) EngineHost.levelToLoad = name;
            else EngineHost.Log($"Level '{name}' couldn't be loaded because it is not in the build");
        }

        public static AsyncOperation LoadLevelAsync(string name) {
            LoadLevel(name);
            return EngineHost.loading = new AsyncOperation();
        }

        /// <summary>Opens no browser: prints the link.</summary>
        public static void OpenURL(string url) => EngineHost.Log("OpenURL " + url);

        public static void Quit() {
            EngineHost.Log("Quit");
            isPlaying = false;
        }
    }

    public class AsyncOperation {
        public bool isDone { get; internal set; }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public enum KeyCode { Escape }

    public static class Input {
        public static bool GetKeyDown(KeyCode key) => EngineHost.keys.Contains(key);
    }

    public static class Time {
        public static float timeScale;
        /// <summary>The host's frame step.</summary>
        public static float captureDeltaTime;
        public static float deltaTime => captureDeltaTime * timeScale;
    }

    public static class EngineHost {
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>The host's builder for each level, by name.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>What the engine and the scripts printed.</summary>
        public static readonly List<string> printed = new List<string>();
        /// <summary>What the GUI drew in the last frame.</summary>
        public static readonly List<string> drawn = new List<string>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static Vector3? click;
        internal static GUISkin defaultSkin;
        internal static string levelToLoad;
        internal static AsyncOperation loading;
        static readonly List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

        /// <summary>A new player: no objects, scenes or preferences, a 1024x768 screen and a 0.02 s step.</summary>
        public static void Reset() {
            objects.Clear();
            scenes.Clear();
            printed.Clear();
            drawn.Clear();
            destroyed.Clear();
            keys.Clear();
            coroutines.Clear();
            click = null;
            levelToLoad = null;
            loading = null;
            defaultSkin = new GUISkin();
            PlayerPrefs.DeleteAll();
            Screen.SetResolution(1024, 768, true);
            Time.timeScale = 1;
            Time.captureDeltaTime = 0.02f;
            Application.loadedLevelName = null;
            Application.isPlaying = true;
        }

        /// <summary>A mouse click for the next frame, in screen pixels from the top left.</summary>
        public static void Click(float x, float y) => click = new Vector3(x, y, 0);

        public static void PressKey(KeyCode key) => keys.Add(key);

        internal static void Log(string line) => printed.Add(line);

        internal static List<GameObject> Live() => objects.Where(o => o.activeSelf).ToList();

        static List<MonoBehaviour> Scripts() => Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>One frame: Start for new scripts, Update, coroutines, OnGUI (once for the click, if
        /// there is one, then once to draw), then the destroyed objects and the level load.</summary>
        public static void Frame() {
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started)) {
                script.started = true;
                if (Call(script, "Start") is IEnumerator routine && routine.MoveNext()) coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(script, routine));
            }
            foreach (MonoBehaviour script in Scripts().Where(s => s.started)) Call(script, "Update");
            foreach (KeyValuePair<MonoBehaviour, IEnumerator> coroutine in coroutines.ToList()) {
                if (!(coroutine.Value.Current is AsyncOperation { isDone: false }) && !coroutine.Value.MoveNext()) coroutines.Remove(coroutine);
            }
            if (click != null) DrawGUI();
            click = null;
            DrawGUI();
            keys.Clear();
            foreach (GameObject o in destroyed.ToList()) Remove(o);
            if (levelToLoad != null) Load();
        }

        static void DrawGUI() {
            drawn.Clear();
            foreach (MonoBehaviour script in Scripts().Where(s => s.started)) {
                GUI.matrix = Matrix4x4.identity;
                GUI.skin = null;
                Call(script, "OnGUI");
            }
        }

        static void Remove(GameObject o) {
            objects.Remove(o);
            destroyed.Remove(o);
            coroutines.RemoveAll(coroutine => coroutine.Key.gameObject == o);
            foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().Where(s => s.started)) Call(script, "OnDestroy");
        }

        static void Load() {
            string level = levelToLoad;
            levelToLoad = null;
            foreach (GameObject o in objects.Where(o => !o.kept).ToList()) Remove(o);
            Application.loadedLevelName = level;
            scenes[level]();
            if (loading != null) loading.isDone = true;
            loading = null;
        }

        /// <summary>Calls a script's method by name, public or private, as the engine does; an
        /// exception is printed and the frame goes on.</summary>
        internal static object Call(MonoBehaviour script, string name, object value = null) {
            MethodInfo method = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            try {
                return method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            } catch (TargetInvocationException e) {
                Log($"{e.InnerException.GetType().Name}: {e.InnerException.Message}");
                return null;
            }
        }
    }
}
