// Part of the stand-in for the Unity engine: immediate-mode GUI (GUI, GUISkin, GUIStyle, GUIContent,
// Event, GUIText). Every draw call of a frame is recorded for the host (EngineHost.Drawn); a click the
// host queues (EngineHost.Click) is consumed by the first enabled Button under it in the next frame.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
    }

    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool wordWrap;
        public bool richText = true;
        public bool stretchWidth = true, stretchHeight;
        public float fixedWidth, fixedHeight;
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();

        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            name = other.name; fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment;
            wordWrap = other.wordWrap; richText = other.richText; stretchWidth = other.stretchWidth; stretchHeight = other.stretchHeight;
            fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight;
            normal = Copy(other.normal); hover = Copy(other.hover); active = Copy(other.active); focused = Copy(other.focused);
        }
        static GUIStyleState Copy(GUIStyleState s) { return new GUIStyleState { textColor = s.textColor, background = s.background }; }

        static readonly GUIStyle s_none = new GUIStyle { name = "none" };
        public static GUIStyle none { get { return s_none; } }
        public static implicit operator GUIStyle(string styleName) { return GUI.skin.GetStyle(styleName); }
    }

    public class GUISkin : Object
    {
        public GUIStyle box = Make("box", TextAnchor.UpperCenter);
        public GUIStyle button = Make("button", TextAnchor.MiddleCenter);
        public GUIStyle label = Make("label", TextAnchor.UpperLeft, true);
        public GUIStyle textField = Make("textfield", TextAnchor.UpperLeft);
        public GUIStyle textArea = Make("textarea", TextAnchor.UpperLeft, true);
        public GUIStyle toggle = Make("toggle", TextAnchor.UpperLeft);
        public GUIStyle window = Make("window", TextAnchor.UpperCenter);
        public GUIStyle horizontalSlider = Make("horizontalslider", TextAnchor.UpperLeft);
        public GUIStyle horizontalSliderThumb = Make("horizontalsliderthumb", TextAnchor.UpperLeft);
        public GUIStyle verticalSlider = Make("verticalslider", TextAnchor.UpperLeft);
        public GUIStyle verticalSliderThumb = Make("verticalsliderthumb", TextAnchor.UpperLeft);
        public GUIStyle horizontalScrollbar = Make("horizontalscrollbar", TextAnchor.UpperLeft);
        public GUIStyle horizontalScrollbarThumb = Make("horizontalscrollbarthumb", TextAnchor.UpperLeft);
        public GUIStyle verticalScrollbar = Make("verticalscrollbar", TextAnchor.UpperLeft);
        public GUIStyle verticalScrollbarThumb = Make("verticalscrollbarthumb", TextAnchor.UpperLeft);
        public GUIStyle scrollView = Make("scrollview", TextAnchor.UpperLeft);
        public GUIStyle[] customStyles = new GUIStyle[0];

        static GUIStyle Make(string n, TextAnchor a, bool wrap = false)
        {
            var s = new GUIStyle { name = n, alignment = a, wordWrap = wrap };
            s.normal.textColor = new Color(0.9f, 0.9f, 0.9f, 1f);
            return s;
        }

        IEnumerable<GUIStyle> All()
        {
            yield return box; yield return button; yield return label; yield return textField; yield return textArea;
            yield return toggle; yield return window; yield return horizontalSlider; yield return horizontalSliderThumb;
            yield return verticalSlider; yield return verticalSliderThumb; yield return horizontalScrollbar;
            yield return horizontalScrollbarThumb; yield return verticalScrollbar; yield return verticalScrollbarThumb;
            yield return scrollView;
            foreach (var s in customStyles) yield return s;
        }

        public GUIStyle FindStyle(string styleName)
        {
            foreach (var s in All())
                if (s != null && string.Equals(s.name, styleName, System.StringComparison.OrdinalIgnoreCase)) return s;
            return null;
        }

        public GUIStyle GetStyle(string styleName)
        {
            var s = FindStyle(styleName);
            return s ?? GUIStyle.none;
        }
    }

    public class GUIContent
    {
        public string text = "";
        public Texture image;
        public string tooltip = "";
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
        public GUIContent(GUIContent src) { text = src.text; image = src.image; tooltip = src.tooltip; }
        public static GUIContent none { get { return new GUIContent(""); } }
    }

    public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8 }

    public class Event
    {
        static readonly Event s_current = new Event();
        public static Event current { get { return s_current; } }
        public EventType type { get { return EventType.Repaint; } }
        // The mouse in GUI coordinates (top-left origin) local to the current scroll view.
        public Vector2 mousePosition { get { return GUI.MouseGui() - GUI.CurrentOffset(); } }
    }

    public class GUIElement : Behaviour { }

    // A text drawn at the viewport position of its transform (x, y in 0..1, y up).
    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
        public FontStyle fontStyle;
        public Color color = Color.white;
        public TextAnchor anchor = TextAnchor.UpperLeft;
        public Vector2 pixelOffset;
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
        public static bool changed;
        public static int depth;
        public static Color color = Color.white;
        public static Color backgroundColor = Color.white;
        public static Color contentColor = Color.white;

        static GUISkin s_default, s_skin;
        internal static GUISkin DefaultSkin { get { if (s_default == null) s_default = new GUISkin { name = "GameSkin" }; return s_default; } }
        public static GUISkin skin
        {
            get { return s_skin != null ? s_skin : DefaultSkin; }
            set { s_skin = value; }
        }

        // ---- frame state ----
        internal static List<GuiRecord> current = new List<GuiRecord>();
        internal static bool hasPendingClick, hasClick;
        internal static Vector2 pendingClick, click;
        static readonly List<Vector2> offsets = new List<Vector2>();   // translation stack (scroll views)
        static readonly List<Rect> clips = new List<Rect>();           // screen-space clip rects
        static int sliderIndex, hotSlider = -1;

        internal static void BeginFrame()
        {
            current = new List<GuiRecord>();
            offsets.Clear(); clips.Clear();
            hasClick = hasPendingClick; click = pendingClick; hasPendingClick = false;
            enabled = true; changed = false; depth = 0;
            color = backgroundColor = contentColor = Color.white;
            s_skin = null;
            sliderIndex = 0;
            if (!Input.GetMouseButton(0)) hotSlider = -1;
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
                    current.Add(new GuiRecord { Kind = "GUIText", Text = t.text ?? "", Rect = new Rect(p.x * w + t.pixelOffset.x, (1f - p.y) * h - t.pixelOffset.y, 0f, 0f), Enabled = true });
                }
            }
            EngineHost.Drawn = current;
            current = new List<GuiRecord>();
            hasClick = false;
            offsets.Clear(); clips.Clear();
        }

        internal static void Reset()
        {
            current = new List<GuiRecord>();
            EngineHost.Drawn = new List<GuiRecord>();
            hasPendingClick = hasClick = false;
            offsets.Clear(); clips.Clear();
            hotSlider = -1; sliderIndex = 0;
            enabled = true; changed = false; depth = 0;
            color = backgroundColor = contentColor = Color.white;
            s_skin = null; s_default = null;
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

        // A texture's name is recorded between "<" and ">"; it becomes the record's Text with Texture set.
        static Rect Record(string kind, string text, Rect r)
        {
            Rect s = ToScreen(r);
            bool texture = text != null && text.StartsWith(TexMark, System.StringComparison.Ordinal);
            if (texture) text = text.Substring(TexMark.Length);
            if (Visible(s)) current.Add(new GuiRecord { Kind = kind, Text = text ?? "", Rect = s, Enabled = enabled, Texture = texture });
            return s;
        }

        const string TexMark = "\u0001";
        static string TexText(Texture t) { return TexMark + (t ? t.name : ""); }
        static string ContentText(GUIContent c)
        {
            if (c == null) return "";
            if (!string.IsNullOrEmpty(c.text) || !c.image) return c.text;
            return TexText(c.image);
        }

        // ---- Label / Box ----
        public static void Label(Rect position, string text) { Record("Label", text, position); }
        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", text, position); }
        public static void Label(Rect position, Texture image) { Record("Label", TexText(image), position); }
        public static void Label(Rect position, Texture image, GUIStyle style) { Record("Label", TexText(image), position); }
        public static void Label(Rect position, GUIContent content) { Record("Label", ContentText(content), position); }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { Record("Label", ContentText(content), position); }

        public static void Box(Rect position, string text) { Record("Box", text, position); }
        public static void Box(Rect position, string text, GUIStyle style) { Record("Box", text, position); }
        public static void Box(Rect position, Texture image) { Record("Box", TexText(image), position); }
        public static void Box(Rect position, Texture image, GUIStyle style) { Record("Box", TexText(image), position); }
        public static void Box(Rect position, GUIContent content) { Record("Box", ContentText(content), position); }
        public static void Box(Rect position, GUIContent content, GUIStyle style) { Record("Box", ContentText(content), position); }

        public static void DrawTexture(Rect position, Texture image)
        {
            if (!image) return;   // Unity draws nothing for a null texture
            Record("DrawTexture", TexText(image), position);
        }

        // ---- Button: true once for the queued click that falls in it while enabled ----
        static bool DoButton(Rect position, string text)
        {
            Rect s = Record("Button", text, position);
            if (enabled && hasClick && Under(s, click)) { hasClick = false; changed = true; return true; }
            return false;
        }
        public static bool Button(Rect position, string text) { return DoButton(position, text); }
        public static bool Button(Rect position, string text, GUIStyle style) { return DoButton(position, text); }
        public static bool Button(Rect position, Texture image) { return DoButton(position, TexText(image)); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return DoButton(position, TexText(image)); }
        public static bool Button(Rect position, GUIContent content) { return DoButton(position, ContentText(content)); }
        public static bool Button(Rect position, GUIContent content, GUIStyle style) { return DoButton(position, ContentText(content)); }

        // ---- RepeatButton: true while mouse button 0 is held inside it ----
        static bool DoRepeatButton(Rect position, string text)
        {
            Rect s = Record("RepeatButton", text, position);
            return enabled && Input.GetMouseButton(0) && Under(s, MouseGui());
        }
        public static bool RepeatButton(Rect position, string text) { return DoRepeatButton(position, text); }
        public static bool RepeatButton(Rect position, string text, GUIStyle style) { return DoRepeatButton(position, text); }
        public static bool RepeatButton(Rect position, Texture image) { return DoRepeatButton(position, TexText(image)); }
        public static bool RepeatButton(Rect position, Texture image, GUIStyle style) { return DoRepeatButton(position, TexText(image)); }
        public static bool RepeatButton(Rect position, GUIContent content) { return DoRepeatButton(position, ContentText(content)); }
        public static bool RepeatButton(Rect position, GUIContent content, GUIStyle style) { return DoRepeatButton(position, ContentText(content)); }

        // ---- HorizontalSlider: follows the held mouse's x once grabbed inside its rect ----
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            int id = sliderIndex++;
            Rect s = ToScreen(position);
            if (enabled && Input.GetMouseButton(0))
            {
                Vector2 m = MouseGui();
                if (hotSlider < 0 && Under(s, m)) hotSlider = id;
                if (hotSlider == id && s.width > 0f)
                {
                    float t = Mathf.Clamp01((m.x - s.x) / s.width);
                    float v = leftValue + (rightValue - leftValue) * t;
                    if (v != value) changed = true;
                    value = v;
                }
            }
            Record("HorizontalSlider", value.ToString("0.###", CultureInfo.InvariantCulture), position);
            return value;
        }
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
        {
            return HorizontalSlider(position, value, leftValue, rightValue);
        }

        // ---- Scroll views and groups: translate their contents to the screen and clip them ----
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            Rect s = ToScreen(position);
            Rect clip = s;
            if (clips.Count > 0)
            {
                Rect c = clips[clips.Count - 1];
                float x0 = Mathf.Max(c.x, s.x), y0 = Mathf.Max(c.y, s.y);
                clip = new Rect(x0, y0, Mathf.Max(0f, Mathf.Min(c.xMax, s.xMax) - x0), Mathf.Max(0f, Mathf.Min(c.yMax, s.yMax) - y0));
            }
            clips.Add(clip);
            offsets.Add(new Vector2(s.x + viewRect.x - scrollPosition.x, s.y + viewRect.y - scrollPosition.y));
            return scrollPosition;
        }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
        {
            return BeginScrollView(position, scrollPosition, viewRect);
        }
        public static void EndScrollView() { Pop(); }
        public static void EndScrollView(bool handleScrollWheel) { Pop(); }

        public static void BeginGroup(Rect position)
        {
            Vector2 zero = Vector2.zero;
            BeginScrollView(position, zero, new Rect(0f, 0f, position.width, position.height));
        }
        public static void EndGroup() { Pop(); }

        static void Pop()
        {
            if (offsets.Count > 0) offsets.RemoveAt(offsets.Count - 1);
            if (clips.Count > 0) clips.RemoveAt(clips.Count - 1);
        }
    }

    public static partial class EngineHost
    {
        // What the last completed frame drew, in drawing order (GUITexts last).
        public static List<GuiRecord> Drawn = new List<GuiRecord>();

        // Queues one click at a GUI point (top-left origin); the next frame's first enabled Button under it takes it.
        public static void Click(float guiX, float guiY)
        {
            GUI.pendingClick = new Vector2(guiX, guiY);
            GUI.hasPendingClick = true;
        }

        static partial void ResetSystems()
        {
            GUI.Reset();
            Physics.Reset();
            AudioListener.volume = 1f;
            AudioListener.pause = false;
            RenderSettings.Reset();
            QualitySettings.Reset();
        }
    }
}
