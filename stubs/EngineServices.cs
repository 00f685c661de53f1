// Stand-in for the Unity engine's services and built-in components: Time, Screen, Application, PlayerPrefs (kept in a
// file), Debug, Resources, and silent audio, camera and physics components (no sound, rendering or physics).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Every frame lasts exactly 1/60 s here, so deltaTime at timeScale 1 is about 0.0167,
        /// while Unity measures the real frame time.
        /// </summary>
        public static float unscaledDeltaTime { get { return 1f / 60; } }
        public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 854;
        public static int height { get; internal set; } = 480;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "RacingGame");

        /// <summary>
        /// Only prints the address, where Unity opens it in the handling application.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }

        public static void Quit() { Console.WriteLine("[Application.Quit]"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets() { }
    }

    /// <summary>Values live in memory; the first read loads the file in persistentDataPath and Save writes it.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values reach disk only through Save here, as tab-separated type, key and value lines,
        /// while Unity also writes them when the application quits.
        /// </summary>
        static Dictionary<string, object> values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return values;
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] p = line.Split('\t', 3);
                    values[p[1]] = p[0] == "i" ? int.Parse(p[2]) : (object)float.Parse(p[2], CultureInfo.InvariantCulture);
                }
                return values;
            }
        }

        internal static void Forget() { values = null; }

        static T Get<T>(string key, T defaultValue) { return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string type = kv.Value is int ? "i" : "f";
                lines.Add(type + "\t" + kv.Key + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, lines);
        }
    }

    /// <summary>A blank placeholder for missing art.</summary>
    public class Sprite
    {
    }

    /// <summary>A named, silent placeholder for a sound asset.</summary>
    public class AudioClip
    {
        public string name;

        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>Plays nothing aloud; keeps whether it would be playing.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = enabled; }

        public void Stop() { isPlaying = false; }

        /// <summary>
        /// Plays nothing and ignores clip and volumeScale, where Unity plays the clip once on top
        /// of whatever is playing.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { }

        internal override void EnabledChanged()
        {
            if (!enabled) isPlaying = false;
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class WheelCollider : Component
    {
        public bool isGrounded { get; internal set; } = true;
    }
}
