// Stand-in for the Unity engine, not Unity's code: only the members that the game's scripts and
// the start call, and a small player loop in place of the engine's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// An object of the loaded scene and its components.
    /// </summary>
    public class GameObject
    {
        public string name;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Saved settings and progress, kept in memory; a missing key reads as 0.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        /// <summary>
        /// Set once Quit has been called.
        /// </summary>
        public static bool quit;

        public static string loadedLevelName { get; internal set; }

        public static int loadedLevel => Array.IndexOf(PlayerLoop.buildOrder, loadedLevelName);

        public static void LoadLevel(string name) => PlayerLoop.pending = name;

        public static void LoadLevel(int index) => LoadLevel(PlayerLoop.buildOrder[index]);

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            quit = true;
            Console.WriteLine("Quit");
        }
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        /// <summary>
        /// Keys held down in the next frame; the loop releases them after it.
        /// </summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => $"({x}, {y})";
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Time
    {
        /// <summary>
        /// The frames that the player loop has begun.
        /// </summary>
        public static int frameCount { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// The engine's part: the build order, scene loads and the frames that call the scripts.
    /// </summary>
    public static class PlayerLoop
    {
        public static readonly string[] buildOrder =
            { "Splash", "MainMenu", "LevelSelection", "busSelection", "Loading", "1" };

        /// <summary>
        /// Each scene's builder, by scene name, making the objects that the scene holds.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>
        /// The loaded scene's objects.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        internal static string pending;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        // Each running coroutine and the game time it still waits.
        static readonly Dictionary<IEnumerator, double> coroutines = new Dictionary<IEnumerator, double>();

        public static void LoadScene(string name)
        {
            objects.Clear();
            started.Clear();
            coroutines.Clear();
            pending = null;
            Application.loadedLevelName = name;
            Console.WriteLine("Loaded scene " + name);
            scenes[name]();
        }

        /// <summary>
        /// Runs one frame that lasts the given game time; a scene asked for loads at its end.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            Time.frameCount++;
            var behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            var fresh = behaviours.Where(started.Add).ToList();
            fresh.ForEach(behaviour => Call(behaviour, "Awake"));
            foreach (var behaviour in fresh)
            {
                if (Call(behaviour, "Start") is IEnumerator routine)
                {
                    Resume(routine);
                }
            }
            behaviours.ForEach(behaviour => Call(behaviour, "Update"));
            foreach (var routine in coroutines.Keys.ToList())
            {
                if ((coroutines[routine] -= seconds) <= 0)
                {
                    Resume(routine);
                }
            }
            Input.held.Clear();
            if (pending != null)
            {
                LoadScene(pending);
            }
        }

        static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines[routine] = (routine.Current as WaitForSeconds)?.seconds ?? 0;
            }
            else
            {
                coroutines.Remove(routine);
            }
        }

        static object Call(MonoBehaviour behaviour, string method) => behaviour.GetType()
            .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(behaviour, null);
    }
}
