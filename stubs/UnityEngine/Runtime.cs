// Stand-in for the Unity engine: time, input, randomness, logging, stored preferences, resources,
// 2D point queries, the camera and sound, written from what the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        // The stand-in's frame length; the example and the tests may set it.
        public static float deltaTime { get; set; } = 0.02f;
    }

    public enum KeyCode { W, A, S, D, Q, E, LeftBracket, RightBracket, UpArrow, DownArrow, LeftArrow, RightArrow, Space, Return, Escape }

    // What is given for a frame holds for that frame only; the pointer stays where it was put.
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static bool mouseDown;
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        public static void PressKey(KeyCode key) => down.Add(key);
        public static void ReleaseKey(KeyCode key) => up.Add(key);
        public static void PressMouse() => mouseDown = true;

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
            mouseDown = false;
        }

        internal static void Clear()
        {
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        // Leaves out the upper bound.
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        // Keeps both ends.
        public static float Range(float min, float max) => min + (max - min) * (random.Next(0, (1 << 24) + 1) / (float)(1 << 24));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception e) => Console.Error.WriteLine(e);
    }

    public static class Application
    {
        // Set by Quit; the example's loop ends on it.
        public static bool quitRequested;
        public static void Quit() => quitRequested = true;
    }

    // Kept in memory; with a file set, loaded from it and written by Save.
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store = new Store();
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
        }

        public static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(store));
        }

        public static void DeleteAll() => store = new Store();

        public static int GetInt(string key, int defaultValue = 0) => store.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => store.floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => store.strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt(string key, int value) => store.ints[key] = value;
        public static void SetFloat(string key, float value) => store.floats[key] = value;
        public static void SetString(string key, string value) => store.strings[key] = value;

        public static void DeleteKey(string key)
        {
            store.ints.Remove(key);
            store.floats.Remove(key);
            store.strings.Remove(key);
        }
    }

    // The prefabs registered under a path; Load gives null for any other path.
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static void Register(string path, GameObject prefab) => prefabs[path] = EngineLoop.MakePrefab(prefab);
        public static Object Load(string path) => prefabs.TryGetValue(path, out Object o) ? o : null;
        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    // A box of the given size about the object's position.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            List<Collider2D> hits = new List<Collider2D>();
            foreach (GameObject o in EngineLoop.sceneObjects.ToList())
            {
                if (o.destroyed || !o.activeInHierarchy) continue;
                Vector3 p = o.transform.position;
                foreach (Collider2D c in o.components.OfType<Collider2D>())
                    if (c.enabled && Math.Abs(point.x - p.x) <= c.size.x / 2 && Math.Abs(point.y - p.y) <= c.size.y / 2) hits.Add(c);
            }
            return hits.ToArray();
        }
    }

    // The stand-in's screen is in world units.
    public class Camera : Behaviour
    {
        public static Camera main => EngineLoop.sceneObjects.Where(o => !o.destroyed && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Sprite : Object
    {
        public Sprite(string name = "") { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    // Sound is a device: the stand-in prints what would play, and keeps a record of it.
    public class AudioSource : Behaviour
    {
        public static readonly List<(AudioClip clip, float volume)> played = new List<(AudioClip, float)>();

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            played.Add((clip, volume));
            Console.WriteLine($"♪ {clip.name} (音量 {volume:0.##})");
        }
    }
}
