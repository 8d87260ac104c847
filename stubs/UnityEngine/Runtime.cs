// Stand-in for Unity's runtime services (UnityEngine): Time, Input, Debug, Application, Screen,
// PlayerPrefs, coroutines and their yield instructions, with only the members the game's scripts,
// the example and the tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Time
    {
        internal static float frameDelta;
        internal static bool inFixedStep;
        // Scaled time since the start.
        internal static double now;

        // In a fixed step, the fixed step's length, as in Unity.
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
        public static float fixedDeltaTime { get; set; }
        public static float timeScale { get; set; }

        internal static void Reset()
        {
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameDelta = 0;
            now = 0;
            inFixedStep = false;
        }
    }

    public enum KeyCode { A, D, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        // True throughout the frame the host pressed the key in.
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, where Unity's Debug.Log goes to the editor console and the
        /// player log.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>
        /// Only prints the URL, where Unity's OpenURL hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen;
        public static int sleepTimeout;

        /// <summary>
        /// The new values hold at once here, while Unity applies a resolution switch only when the
        /// current frame is finished.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    // Values live in memory; Save writes them to the file named by PLAYERPREFS_FILE (by default
    // playerprefs.txt in the working folder), which the next start reads.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

        static PlayerPrefs() { Load(); }

        internal static void Load()
        {
            ints.Clear();
            strings.Clear();
            if (!File.Exists(Path)) return;
            foreach (string line in File.ReadAllLines(Path))
            {
                string[] parts = line.Split('\t');
                if (parts[0] == "int") ints[parts[1]] = int.Parse(parts[2]);
                else strings[parts[1]] = parts[2];
            }
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var p in ints) lines.Add("int\t" + p.Key + "\t" + p.Value);
            foreach (var p in strings) lines.Add("string\t" + p.Key + "\t" + p.Value);
            File.WriteAllLines(Path, lines);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { ints[key] = value; strings.Remove(key); }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value) { strings[key] = value; ints.Remove(key); }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal object wait;
        internal double until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class WaitForFixedUpdate : YieldInstruction { }
}
