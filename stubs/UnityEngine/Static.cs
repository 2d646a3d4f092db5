// Stand-in for the Unity engine's static services, as far as the game's scripts call them. Input,
// level loads and the screen come from the host (Host.cs); preferences live in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Return, KeypadEnter }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static Touch[] current = new Touch[0];
        // The mouse: down on the frame of a click, up on the next.
        internal static bool down, up;
        internal static Vector2 mousePosition;
        internal static KeyCode? key;

        public static int touchCount => current.Length;
        public static Touch[] touches => (Touch[])current.Clone();
        public static Touch GetTouch(int index) => current[index];
        // No key is held.
        public static float GetAxis(string axisName) => 0;
        public static bool GetButton(string buttonName) => down;
        public static bool GetButtonUp(string buttonName) => up;
        public static bool GetKeyDown(KeyCode k) => key == k;
    }

    public static class PlayerPrefs
    {
        // The stored values, by key: an int or a string. The host lists and clears them here.
        public static readonly SortedDictionary<string, object> All = new SortedDictionary<string, object>();

        public static int GetInt(string key) => All.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => All[key] = value;
        public static string GetString(string key) => All.TryGetValue(key, out var v) && v is string s ? s : "";
        public static bool HasKey(string key) => All.ContainsKey(key);
    }

    public static class Application
    {
        public static int loadedLevel;
        // The level asked for; the host loads it after the frame.
        internal static string pending;

        public static void LoadLevel(string name) => pending = name;
        public static void LoadLevel(int index) => pending = Host.Levels[index];
    }

    public static class GUI
    {
        // GUI rects count from the top of the screen; a click is true in the frame it lands.
        public static bool Button(Rect position, string text)
        {
            Host.Buttons.Add(text + " " + position);
            return Input.down && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }

        public static bool Button(Rect position, Texture2D image) => Button(position, image?.name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }
}
