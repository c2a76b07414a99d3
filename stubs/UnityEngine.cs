// Stands in for the Unity engine, which cannot run here: only what src/ and the player in example/ call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        // Unity runs the scripts' methods one at a time: each message and each repeating call takes this lock.
        public static readonly object mainThread = new object();

        public readonly List<(string methodName, Timer timer)> invokes = new List<(string methodName, Timer timer)>();

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add((methodName, new Timer(_ => SendMessage(methodName), null, TimeSpan.FromSeconds(time), TimeSpan.FromSeconds(repeatRate))));
        }

        public void CancelInvoke(string methodName)
        {
            foreach (var invoke in invokes.Where(invoke => invoke.methodName == methodName).ToList())
            {
                invoke.timer.Dispose();
                invokes.Remove(invoke);
            }
        }

        // Calls the script's method of that name, private or public, as Unity sends its messages.
        public void SendMessage(string methodName)
        {
            lock (mainThread)
            {
                GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { R, Escape }

    public static class Input
    {
        // The key the player pressed this frame.
        public static KeyCode? keyDown;

        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    // Held in memory, read on first use from playerprefs.txt and written there by Save.
    public static class PlayerPrefs
    {
        const string path = "playerprefs.txt";

        static readonly Dictionary<string, string> values = File.Exists(path)
            ? File.ReadLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static string GetString(string key) => values.GetValueOrDefault(key, "");

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;

        public static void SetInt(string key, int value) => values[key] = value.ToString();

        public static void DeleteAll() => values.Clear();

        public static void Save() => File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static class Application
    {
        // The player ends its frame loop once this is set.
        public static bool quitting;

        public static void Quit() => quitting = true;
    }

    // Nothing is rendered here, so a place on screen holds nothing.
    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
    }

    public class GUIStyle { }

    public static class GUI
    {
        public static void Label(Rect position, string text) => Console.WriteLine(text);
    }

    public static class Mathf
    {
        // Math.Round takes a half to the even number, as RoundToInt does.
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Console.WriteLine("Szene geladen: " + sceneBuildIndex);
    }
}
