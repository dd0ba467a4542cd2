// Stand-in for the Unity engine: the loop that runs a scene, which the host drives, and what the scripts read of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The engine's own part, which no script calls: the host registers scenes, loads one, holds keys, moves the mouse, clicks and runs frames.</summary>
    public static class Engine
    {
        /// <summary>The builders of the scenes in the build, by name; each makes its scene's objects.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        /// <summary>The active scene's objects, in scene order.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static Vector3 Mouse;

        internal static string activeScene, pendingScene;
        static readonly List<(IEnumerator routine, float resumeAt)> coroutines = new List<(IEnumerator, float)>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>Drops the active scene's objects and coroutines and builds the named scene.</summary>
        public static void Load(string scene)
        {
            Objects.Clear();
            coroutines.Clear();
            touching.Clear();
            activeScene = scene;
            pendingScene = null;
            Scenes[scene]();
        }

        /// <summary>One frame: Start where it is due, Update, the coroutines whose wait has passed, then the triggers of boxes that begin to overlap; a scene loaded during the frame replaces this one at its end.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var scripts = Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (var script in scripts)
                Send(script, "Update");

            Time.time += deltaTime;
            foreach (var coroutine in coroutines.Where(c => c.resumeAt <= Time.time).ToList())
            {
                coroutines.Remove(coroutine);
                Resume(coroutine.routine);
            }

            var boxes = Objects.Select(o => o.GetComponent<BoxCollider2D>()).Where(b => b != null).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (var i = 0; i < boxes.Count; i++)
                for (var j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j]) && now.Add((boxes[i], boxes[j])) && !touching.Contains((boxes[i], boxes[j])))
                    {
                        Send(boxes[i].gameObject, "OnTriggerEnter2D", boxes[j]);
                        Send(boxes[j].gameObject, "OnTriggerEnter2D", boxes[i]);
                    }
            touching = now;

            if (pendingScene != null)
                Load(pendingScene);
        }

        /// <summary>Sends OnMouseDown to the scripts of the object whose collider holds point.</summary>
        public static void Click(Vector3 point)
        {
            var collider = ColliderAt(point);
            if (collider != null)
                Send(collider.gameObject, "OnMouseDown");
        }

        internal static Collider2D ColliderAt(Vector3 point) =>
            Objects.Select(o => o.GetComponent<BoxCollider2D>()).FirstOrDefault(b => b != null && b.Holds(point));

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static void Send(GameObject target, string message, params object[] arguments)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
                Send(script, message, arguments);
        }

        /// <summary>Calls the script's message method by name, private or public, as the engine does.</summary>
        static void Send(MonoBehaviour script, string message, params object[] arguments) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, arguments);
    }

    public enum KeyCode { W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.Keys.Contains(key);

        public static Vector3 mousePosition => Engine.Mouse;
    }

    public static class Time
    {
        /// <summary>The running frame's step, in seconds.</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Seconds run since the program started.</summary>
        public static float time { get; internal set; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static void SetString(string key, string value) => values[key] = value;

        public static string GetString(string key) => values.TryGetValue(key, out var value) ? value : "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };

        /// <summary>Replaces the active scene at the end of the frame; a scene not in the build is refused with a message.</summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.Scenes.ContainsKey(sceneName))
                Engine.pendingScene = sceneName;
            else
                Console.Error.WriteLine($"Scene '{sceneName}' is not in the build, so it cannot be loaded");
        }
    }
}
