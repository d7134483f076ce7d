// Part of the stand-in for the Unity engine: Time, Screen, SleepTimeout, Application and Debug —
// plain state that the host's frame loop (EngineHost) advances.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD;
        internal static float timeScaleValue = 1f;
        internal static float deltaTimeValue;
        internal static int frameCountValue;

        public static float time { get { return (float)timeD; } }
        public static float deltaTime { get { return deltaTimeValue; } }
        public static float timeScale
        {
            get { return timeScaleValue; }
            set { if (value < 0f) throw new ArgumentException("Time.timeScale can't be negative"); timeScaleValue = value; }
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 in this stub; Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout;
    }

    public static class Application
    {
        internal static string dataPath = "save";
        public static string persistentDataPath { get { return dataPath; } }
        public static void Quit() { EngineHost.QuitRequested = true; }
        /// <summary>
        /// Only prints the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }
}
