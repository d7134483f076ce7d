// Part of the stand-in for the Unity engine: cameras, textures, materials, lights and render/quality
// settings. Art is placeholders: a Texture2D carries a name and one colour; the rest holds values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public Color backgroundColor = Color.black;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        // The first enabled Camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.SceneObjects())
                {
                    if (go == null || !go.activeInHierarchy || go.tag != "MainCamera") continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        // Screen point in pixels (origin bottom-left) to a world ray from the near plane, perspective projection.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
            float tanHalf = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 local = new Vector3(nx * tanHalf * aspect, ny * tanHalf, 1f);
            Quaternion r = transform.rotation;
            return new Ray(transform.position + r * (local * nearClipPlane), r * local);
        }
    }

    public class Texture : Object
    {
        internal int m_Width = 64, m_Height = 64;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    public class Texture2D : Texture
    {
        Color m_Color = Color.white;

        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
        // A placeholder for an art asset: a name and one colour.
        public Texture2D(string name, Color color) { this.name = name; m_Color = color; }

        public Color GetPixel(int x, int y) { return m_Color; }
        public void SetPixel(int x, int y, Color color) { m_Color = color; }
        public void Apply() { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        public Material() { }
        public Material(Material source)
        {
            if (source == null) return;
            name = source.name;
            foreach (var kv in source.m_Textures) m_Textures[kv.Key] = kv.Value;
            foreach (var kv in source.m_Colors) m_Colors[kv.Key] = kv.Value;
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetTexture(string propertyName, Texture value) { m_Textures[propertyName] = value; }
        public Texture GetTexture(string propertyName) { Texture t; return m_Textures.TryGetValue(propertyName, out t) ? t : null; }
        public void SetColor(string propertyName, Color value) { m_Colors[propertyName] = value; }
        public Color GetColor(string propertyName) { Color c; return m_Colors.TryGetValue(propertyName, out c) ? c : Color.white; }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public static class RenderSettings
    {
        public static Material skybox;
        internal static void Reset() { skybox = null; }
    }

    public static class QualitySettings
    {
        static int s_Level = 3;
        public static string[] names { get { return new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" }; } }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_Level = Mathf.Clamp(index, 0, 5); }
        public static int GetQualityLevel() { return s_Level; }
        internal static void Reset() { s_Level = 3; }
    }
}
