// Part of the stand-in for the Unity engine: Input — keys, mouse button 0, mouse position and the two
// axes as the host set them for the frame (EngineHost.SetKey/SetMouse/SetAxis); no touches, no tilt.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> prevHeld = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static bool mouseHeld, mousePrevHeld, mouseDown, mouseUp;
        internal static Vector3 mousePos;

        internal static void Clear()
        {
            held.Clear(); prevHeld.Clear(); down.Clear(); up.Clear(); axes.Clear();
            mouseHeld = mousePrevHeld = mouseDown = mouseUp = false;
            mousePos = Vector3.zero;
        }

        // called at the start of each frame: Down/Up are the changes since the previous frame
        internal static void BeginFrame()
        {
            down.Clear(); up.Clear();
            foreach (KeyCode k in held) if (!prevHeld.Contains(k)) down.Add(k);
            foreach (KeyCode k in prevHeld) if (!held.Contains(k)) up.Add(k);
            prevHeld.Clear();
            prevHeld.UnionWith(held);
            mouseDown = mouseHeld && !mousePrevHeld;
            mouseUp = !mouseHeld && mousePrevHeld;
            mousePrevHeld = mouseHeld;
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key) || (key == KeyCode.Mouse0 && mouseHeld); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key) || (key == KeyCode.Mouse0 && mouseDown); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key) || (key == KeyCode.Mouse0 && mouseUp); }

        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static Vector3 mousePosition { get { return mousePos; } }

        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
        public static Vector3 acceleration { get { return Vector3.zero; } }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Exclaim = 33, Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        Colon = 58, Semicolon = 59, Equals = 61, Question = 63,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127,
        Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264, Keypad9 = 265,
        KeypadEnter = 271,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
        Menu = 319
    }
}
