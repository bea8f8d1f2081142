// Stand-in of the Unity engine's platform services (old 4.x API): only what the game's scripts
// call. The host gives keys, clicks, touches and the screen's size through Engine.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>The plain file that keeps the values between runs, one "key TAB value" a line.</summary>
        public static string file = "PlayerPrefs.txt";
        static string loadedFile;
        static Dictionary<string, string> values;

        public static string GetString(string key) => Values().TryGetValue(key, out string value) ? value : "";

        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;

        public static void SetString(string key, string value)
        {
            Values()[key] = value;
            File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        static Dictionary<string, string> Values()
        {
            if (loadedFile != file)
            {
                values = File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
                loadedFile = file;
            }
            return values;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public Vector2 position;
        public int tapCount;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.key == key.ToString();

        /// <summary>A key, or a click, in this frame.</summary>
        public static bool anyKeyDown => Engine.anyKey;

        public static int touchCount => Engine.touches.Count;

        public static Touch GetTouch(int index) => Engine.touches[index];
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        public static void Quit() => Engine.quit = true;
    }

    public static class Time
    {
        public static float deltaTime => Engine.frameTime;
        public static float time => (float)Engine.time;
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle indicatorStyle;

        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => indicatorStyle = style;

        public static void StartActivityIndicator() => Debug.Log("Activity indicator shows (" + indicatorStyle + ")");
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        /// <summary>Writes to the log, standard error.</summary>
        public static void Log(object message) => System.Console.Error.WriteLine(message);
    }
}
