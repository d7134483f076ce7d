// Part of the stand-in for the Unity engine: cameras, textures, materials, lights and render/quality
// settings. Art is placeholders: a Texture2D carries a name and one colour; the rest holds values.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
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
        public int width { get { return 64; } }
        public int height { get { return 64; } }
    }

    // A placeholder for an art asset: a name and one colour.
    public class Texture2D : Texture
    {
        readonly Color m_Color;

        public Texture2D(string name, Color color) { this.name = name; m_Color = color; }

        public Color GetPixel(int x, int y) { return m_Color; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        public Color color = Color.white;
        public Texture mainTexture { get { Texture t; return m_Textures.TryGetValue("_MainTex", out t) ? t : null; } set { SetTexture("_MainTex", value); } }

        public void SetTexture(string propertyName, Texture value) { m_Textures[propertyName] = value; }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class QualitySettings
    {
        static int s_Level = 3;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { s_Level = index; }
        public static int GetQualityLevel() { return s_Level; }
    }
}
