// Part of the stand-in for the Unity engine: UnityEngine.Object — names, instance ids, Unity's
// "destroyed equals null" comparison, Instantiate (deep copy of a hierarchy with references into the
// copy remapped to the copies), Destroy (at the end of the frame), DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int instanceId = ++nextId;
        internal bool destroyed;
        string objName = "";

        public string name { get { return GetName(); } set { SetName(value); } }
        internal virtual string GetName() { return objName; }
        internal virtual void SetName(string value) { objName = value; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }
        public override int GetHashCode() { return instanceId; }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineHost.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsNull(target)) return;
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            // The flag is set on any object here without a warning; Unity keeps only root objects
            // and warns for others. A marked child still goes with its root, since LoadSceneNow
            // spares marked roots only.
            if (go != null) go.dontDestroyOnLoad = true;
        }

        // ---- Instantiate ----
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)CloneObject(original, position, rotation);
        }

        static Object CloneObject(Object original, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            if (srcGo == null && original is Component) srcGo = ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var srcObjects = new List<GameObject>();
            Collect(srcGo, srcObjects);
            // 1. new GameObjects and memberwise copies of every component
            foreach (GameObject s in srcObjects)
            {
                var d = new GameObject(s, true);
                map[s] = d;
                foreach (Component c in s.components)
                {
                    if (c.destroyed) continue;
                    Component cc = (Component)c.MemberwiseClone();
                    cc.instanceId = ++nextId;
                    cc.destroyed = false;
                    cc.owner = d;
                    cc.ResetForClone();
                    d.components.Add(cc);
                    if (cc is Transform) d.tr = (Transform)cc;
                    map[c] = cc;
                }
            }
            // 2. transform links
            foreach (GameObject s in srcObjects)
            {
                var d = (GameObject)map[s];
                var dt = d.tr;
                dt.children = new List<Transform>();
                foreach (Transform ch in s.tr.children) dt.children.Add((Transform)map[ch]);
                dt.parentTr = s == srcGo ? null : (Transform)map[s.tr.parentTr];
            }
            // 3. remap the fields of the copied components
            foreach (Object o in new List<Object>(map.Values))
            {
                var c = o as Component;
                if (c == null) continue;
                RemapFields(c, map);
            }
            var root = (GameObject)map[srcGo];
            root.SetName(srcGo.name + "(Clone)");
            EngineHost.Register(root, true);
            root.tr.position = position;
            root.tr.rotation = rotation;
            foreach (Object o in map.Values)
            {
                var c = o as Component;
                if (c != null) { try { c.AfterClone(); } catch (Exception e) { EngineHost.LogException(e); } }
            }
            EngineHost.AwakeHierarchy(root, true);
            return map[original];
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform ch in go.tr.children) Collect(ch.gameObject, list);
        }

        // Fields declared by the engine's own base classes are handled above; every other instance field
        // of the copied component is copied as Unity's serializer would: references to objects inside the
        // copied hierarchy point to the copies, arrays and lists are new, [Serializable] classes are copied.
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        /// <summary>
        /// Every non-readonly field, private ones without SerializeField included, is kept from the
        /// memberwise copy or remapped here, while readonly fields keep the source's value. Unity's
        /// Instantiate copies serialized fields only and leaves the others at the values its
        /// construction gives them.
        /// </summary>
        static FieldInfo[] DataFields(Type t)
        {
            FieldInfo[] result;
            if (fieldCache.TryGetValue(t, out result)) return result;
            var list = new List<FieldInfo>();
            for (Type k = t; k != null && k != typeof(object) && k != typeof(Object) && k != typeof(Component)
                 && k != typeof(Behaviour) && k != typeof(MonoBehaviour) && k != typeof(Transform); k = k.BaseType)
            {
                foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsLiteral) list.Add(f);
            }
            result = list.ToArray();
            fieldCache[t] = result;
            return result;
        }

        static void RemapFields(object target, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in DataFields(target.GetType()))
            {
                object v = f.GetValue(target);
                if (v == null) continue;
                object nv = CopyValue(v, map, 0);
                if (!ReferenceEquals(nv, v)) f.SetValue(target, nv);
            }
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            Object uo = v as Object;
            if (!ReferenceEquals(uo, null))
            {
                Object mapped;
                return map.TryGetValue(uo, out mapped) ? mapped : v;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string || v is Delegate || depth > 7) return v;
            if (t.IsArray)
            {
                var arr = (Array)v;
                var copy = (Array)arr.Clone();
                Type et = t.GetElementType();
                if (!et.IsValueType && et != typeof(string) && arr.Rank == 1)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var src = (IList)v;
                var copy = (IList)Activator.CreateInstance(t, src.Count);
                foreach (object e in src) copy.Add(CopyValue(e, map, depth + 1));
                return copy;
            }
#pragma warning disable SYSLIB0050
            if ((t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(IEnumerable).IsAssignableFrom(t) && t.Namespace != "System")
            {
                object copy = memberwiseClone.Invoke(v, null);
                foreach (FieldInfo f in DataFields(t))
                    f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
                return copy;
            }
            return v;
        }
    }
}
