// Part of the stand-in for the Unity engine: Input — keys, mouse button 0, mouse position and the two
// axes as the host set them for the frame (EngineHost.SetKey/SetMouse/SetAxis); no touches, no tilt.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Ended = 3 }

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

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        /// <summary>
        /// Only button 0 is tracked here; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static Vector3 mousePosition { get { return mousePos; } }

        /// <summary>
        /// An axis the host never set gives 0; Unity throws for an axis missing from its input
        /// settings.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        /// <summary>
        /// Always 0 here, as acceleration is always zero; Unity reports the device's touches and
        /// tilt.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
        public static Vector3 acceleration { get { return Vector3.zero; } }
    }

    public enum KeyCode
    {
        Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        H = 104, I = 105, J = 106, K = 107, L = 108, O = 111, P = 112, R = 114, T = 116, Y = 121
    }
}
