// Part of the stand-in for the Unity engine: GameObject — name, tag, layer, active state, components,
// the static Find functions (active scene objects only) and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal bool activeSelfFlag = true;
        internal bool isPrefab;
        internal bool inScene;          // registered as a live scene object
        internal bool dontDestroyOnLoad;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            SetName(name);
            tr = new Transform();
            tr.owner = this;
            components.Add(tr);
            EngineHost.Register(this, false);
        }
        // copy used by Instantiate: name, tag, layer, active state; no components, not registered
        internal GameObject(GameObject src, bool cloneMarker)
        {
            SetName(src.name);
            tag = src.tag;
            layer = src.layer;
            activeSelfFlag = src.activeSelfFlag;
        }

        public Transform transform { get { return tr; } }

        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return activeSelfFlag && (tr.parentTr == null || tr.parentTr.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable message is sent here when the active state changes; Unity
            // sends them to the object's enabled scripts.
            if (value == activeSelfFlag) return;
            activeSelfFlag = value;
            if (value) EngineHost.AwakeHierarchy(this, false);
            else EngineHost.StopCoroutinesOfInactive(this);
        }

        // ---- components ----
        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            components.Add(c);
            c.OnAddedToObject();
            // Outside a frame the new script's Awake waits for the end of the scene build or the
            // next frame; Unity calls Awake inside AddComponent whenever the object is active.
            EngineHost.ComponentAdded(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T) return (T)(object)c;
            return default(T);
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components)
                if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T) list.Add((T)(object)c);
            return list.ToArray();
        }
        public Component[] GetComponentsInChildren(Type type)
        {
            var list = new List<Component>();
            CollectInChildren(this, type, false, list);
            return list.ToArray();
        }
        static void CollectInChildren(GameObject go, Type type, bool includeInactive, List<Component> list)
        {
            if (go.destroyed || (!includeInactive && !go.activeInHierarchy)) return;
            foreach (Component c in go.components)
                if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
            foreach (Transform ch in go.tr.children) CollectInChildren(ch.gameObject, type, includeInactive, list);
        }

        // ---- SendMessage ----
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (destroyed || !activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed) continue;
                MethodInfo m = EngineHost.FindMethod(mb.GetType(), methodName, value != null ? 1 : 0);
                if (m == null) continue;
                received = true;
                EngineHost.Invoke(mb, m, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- static search among active scene objects ----
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool absolute = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in EngineHost.SceneObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.tr;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parentTr;
                    ok = t != null && t.gameObject.name == parts[i];
                }
                if (ok && absolute && t.parentTr != null) ok = false;
                if (ok) return go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        /// <summary>
        /// Any tag string is accepted, and a tag that no active object has gives null here; Unity
        /// throws for a tag not defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in EngineHost.SceneObjects())
                if (go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject go in EngineHost.SceneObjects())
                if (go.activeInHierarchy && go.tag == tag) list.Add(go);
            return list.ToArray();
        }
    }
}
