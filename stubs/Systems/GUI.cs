// Part of the stand-in for the Unity engine: immediate-mode GUI (GUI, GUISkin, GUIStyle, Event, GUIText).
// Every draw call of a frame is recorded for the host (EngineHost.Drawn). As Unity's hotControl, the enabled
// control under the mouse when button 0 goes down owns that press until its release; no other control reacts.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public float fixedWidth, fixedHeight;

        public static GUIStyle none { get { return new GUIStyle(); } }
    }

    public class GUISkin : Object
    {
        public GUIStyle box = new GUIStyle(), button = new GUIStyle(), label = new GUIStyle();
        public GUIStyle horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
        public GUIStyle verticalScrollbar = new GUIStyle(), verticalScrollbarThumb = new GUIStyle();

        public GUIStyle GetStyle(string styleName)
        {
            // Only "label", in any case, gives a skin style here; any other name gets a new empty
            // style. Unity's GetStyle also finds "button", "box" and the skin's other styles.
            return styleName.ToLowerInvariant() == "label" ? label : GUIStyle.none;
        }
    }

    public class Event
    {
        static readonly Event s_current = new Event();
        public static Event current { get { return s_current; } }
        // The mouse in GUI coordinates (top-left origin) local to the current scroll view.
        public Vector2 mousePosition { get { return GUI.MouseGui() - GUI.CurrentOffset(); } }
    }

    public class GUIElement : Behaviour { }

    // A text drawn at the viewport position of its transform (x, y in 0..1, y up).
    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
        public Color color = Color.white;
    }

    public class GuiRecord
    {
        public string Kind;
        public string Text;
        public Rect Rect;
        public bool Enabled;
        public bool Texture;

        public override string ToString()
        {
            var c = CultureInfo.InvariantCulture;
            string label = Texture ? "<" + Text + ">" : "\"" + Text + "\"";
            return Kind + " " + label + " (" + Rect.x.ToString("0.#", c) + ", " + Rect.y.ToString("0.#", c) + ", "
                + Rect.width.ToString("0.#", c) + ", " + Rect.height.ToString("0.#", c) + ")" + (Enabled ? "" : " disabled");
        }
    }

    public static class GUI
    {
        public static bool enabled = true;
        public static Color color = Color.white;

        static GUISkin s_skin;
        public static GUISkin skin
        {
            get { if (s_skin == null) s_skin = new GUISkin(); return s_skin; }
            set { s_skin = value; }
        }

        // ---- frame state ----
        static List<GuiRecord> current = new List<GuiRecord>();
        static readonly List<Vector2> offsets = new List<Vector2>();   // translation stack (scroll views)
        static readonly List<Rect> clips = new List<Rect>();           // screen-space clip rects
        static int controlIndex, hotControl = -1;

        internal static void BeginFrame()
        {
            current = new List<GuiRecord>();
            offsets.Clear(); clips.Clear();
            enabled = true;
            color = Color.white;
            controlIndex = 0;
        }

        internal static void EndFrame()
        {
            float w = Screen.width, h = Screen.height;
            foreach (var go in EngineHost.SceneObjects())
            {
                if (!go || !go.activeInHierarchy) continue;
                foreach (var t in go.GetComponents<GUIText>())
                {
                    if (!t || !t.enabled) continue;
                    Vector3 p = t.transform.position;
                    current.Add(new GuiRecord { Kind = "GUIText", Text = t.text ?? "", Rect = new Rect(p.x * w, (1f - p.y) * h, 0f, 0f), Enabled = true });
                }
            }
            EngineHost.Drawn = current;
            current = new List<GuiRecord>();
            if (!Input.GetMouseButton(0)) hotControl = -1;
        }

        internal static void Reset()
        {
            current = new List<GuiRecord>();
            EngineHost.Drawn = new List<GuiRecord>();
            offsets.Clear(); clips.Clear();
            hotControl = -1; controlIndex = 0;
            enabled = true;
            color = Color.white;
            s_skin = null;
        }

        internal static Vector2 CurrentOffset() { return offsets.Count == 0 ? Vector2.zero : offsets[offsets.Count - 1]; }

        internal static Vector2 MouseGui()
        {
            Vector3 m = Input.mousePosition;
            return new Vector2(m.x, Screen.height - m.y);
        }

        static Rect ToScreen(Rect r) { Vector2 o = CurrentOffset(); return new Rect(r.x + o.x, r.y + o.y, r.width, r.height); }

        static bool Visible(Rect s)
        {
            if (clips.Count == 0) return true;
            Rect c = clips[clips.Count - 1];
            return s.xMax > c.x && s.x < c.xMax && s.yMax > c.y && s.y < c.yMax;
        }

        static bool Under(Rect s, Vector2 p) { return s.Contains(p) && (clips.Count == 0 || clips[clips.Count - 1].Contains(p)); }

        static Rect Record(string kind, string text, Rect r, bool texture = false)
        {
            Rect s = ToScreen(r);
            if (Visible(s)) current.Add(new GuiRecord { Kind = kind, Text = text ?? "", Rect = s, Enabled = enabled, Texture = texture });
            return s;
        }

        // True while the control owns the press; it takes it when the mouse goes down over it while enabled.
        static bool Owns(Rect s)
        {
            int id = controlIndex++;
            if (enabled && Input.GetMouseButtonDown(0) && hotControl < 0 && Under(s, MouseGui())) hotControl = id;
            return hotControl == id;
        }

        static string Name(Texture t) { return t ? t.name : ""; }

        public static void Label(Rect position, string text) { Record("Label", text, position); }
        /// <summary>
        /// The style is ignored, so the record is the same as without it. Unity lays the text out
        /// with the given style.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", text, position); }
        public static void Label(Rect position, Texture image) { Record("Label", Name(image), position, true); }

        public static void Box(Rect position, string text) { Record("Box", text, position); }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (!image) return;   // Unity draws nothing for a null texture
            Record("DrawTexture", image.name, position, true);
        }

        // ---- Button: true once, when the press it owns is released over it ----
        static bool DoButton(Rect position, string text, bool texture)
        {
            Rect s = Record("Button", text, position, texture);
            return Owns(s) && Input.GetMouseButtonUp(0) && Under(s, MouseGui());
        }
        public static bool Button(Rect position, string text) { return DoButton(position, text, false); }
        /// <summary>
        /// The style is ignored here and in the Texture overload with a style, so these record and
        /// react exactly as the overloads without one.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style) { return DoButton(position, text, false); }
        public static bool Button(Rect position, Texture image) { return DoButton(position, Name(image), true); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return DoButton(position, Name(image), true); }

        // ---- RepeatButton: true while the press it owns is over it ----
        static bool DoRepeatButton(Rect position, string text, bool texture)
        {
            Rect s = Record("RepeatButton", text, position, texture);
            return Owns(s) && Under(s, MouseGui());
        }
        public static bool RepeatButton(Rect position, string text) { return DoRepeatButton(position, text, false); }
        public static bool RepeatButton(Rect position, Texture image) { return DoRepeatButton(position, Name(image), true); }

        // ---- HorizontalSlider: follows the mouse's x while it owns the press ----
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Rect s = ToScreen(position);
            if (Owns(s) && s.width > 0f)
            {
                value = leftValue + (rightValue - leftValue) * Mathf.Clamp01((MouseGui().x - s.x) / s.width);
            }
            Record("HorizontalSlider", value.ToString("0.###", CultureInfo.InvariantCulture), position);
            return value;
        }

        // ---- Scroll views: translate their contents to the screen and clip them ----
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Rect s = ToScreen(position);
            clips.Add(s);
            offsets.Add(new Vector2(s.x + viewRect.x - scrollPosition.x, s.y + viewRect.y - scrollPosition.y));
            // The position is returned unchanged, so nothing here ever scrolls the view, and no
            // scrollbars are drawn or recorded. Unity returns a position moved by its scrollbars
            // or the mouse wheel.
            return scrollPosition;
        }

        public static void EndScrollView()
        {
            offsets.RemoveAt(offsets.Count - 1);
            clips.RemoveAt(clips.Count - 1);
        }
    }

    public static partial class EngineHost
    {
        // What the last completed frame drew, in drawing order (GUITexts last).
        public static List<GuiRecord> Drawn = new List<GuiRecord>();

        static partial void ResetSystems()
        {
            GUI.Reset();
            Physics.Reset();
            AudioListener.volume = 1f;
            RenderSettings.skybox = null;
            QualitySettings.SetQualityLevel(3);
        }
    }
}
