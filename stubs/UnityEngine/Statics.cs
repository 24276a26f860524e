// Stand-in for the game engine's static services (UnityEngine): touch input and time (both set by
// EngineLoop), the log, in-memory PlayerPrefs, Application (OpenURL prints the address; the
// network state is set by the example) and the inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static bool held, wasHeld;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return held && !wasHeld; }
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonUp(int button) { return !held && wasHeld; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) ? (int)v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) ? (string)v : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
}
