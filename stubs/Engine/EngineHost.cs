// Part of the stand-in for the Unity engine: EngineHost — what Unity's player does: the scene's object
// list, prefabs, the player loop one frame at a time (Awake/Start/Update/LateUpdate, coroutines, Invoke,
// physics, OnGUI, destroys, scene loads), script calls by reflection, and the host's input setters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        public const float FrameTime = 1f / 60f;

        public static Action<int> BuildScene;
        public static bool QuitRequested;

        internal static readonly List<GameObject> objects = new List<GameObject>();   // live scene objects, creation order
        static readonly List<GameObject> prefabs = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();
        internal static int pendingScene = -1;
        internal static int activeScene = -1;
        static bool inFrame;

        internal sealed class InvokeEntry
        {
            public MonoBehaviour owner; public string method; public double due; public int frame;
        }

        static partial void ResetSystems();

        // ================= host API =================

        public static void Reset(string persistentDataPath)
        {
            try { PlayerPrefs.Flush(); } catch (Exception e) { LogException(e); }
            foreach (GameObject go in objects.ToArray()) go.destroyed = true;
            objects.Clear();
            prefabs.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroys.Clear();
            pendingScene = -1;
            activeScene = -1;
            inFrame = false;
            QuitRequested = false;
            Time.timeD = 0; Time.timeScaleValue = 1f;
            Time.deltaTimeValue = 0f; Time.frameCountValue = 0;
            Input.Clear();
            Screen.sleepTimeout = 0;
            Application.dataPath = persistentDataPath;
            Directory.CreateDirectory(persistentDataPath);
            PlayerPrefs.Load();
            ResetSystems();
        }

        public static void LoadSceneNow(int index)
        {
            pendingScene = -1;
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.tr.parentTr == null && !go.dontDestroyOnLoad) DestroyNow(go);
            activeScene = index;
            bool wasInFrame = inFrame;
            inFrame = false;   // objects built by the host get their Awake after the whole scene is built
            try { if (BuildScene != null) BuildScene(index); }
            finally { inFrame = wasInFrame; }
            foreach (GameObject go in objects.ToArray())
                if (go.tr.parentTr == null) AwakeHierarchy(go, true);
        }

        public static GameObject MakePrefab(GameObject go)
        {
            if (go.tr.parentTr != null) go.tr.SetParent(null, false);
            MarkPrefab(go);
            prefabs.Add(go);
            return go;
        }
        static void MarkPrefab(GameObject go)
        {
            go.isPrefab = true;
            go.inScene = false;
            objects.Remove(go);
            foreach (Transform ch in go.tr.children) MarkPrefab(ch.gameObject);
        }

        public static void SetKey(KeyCode key, bool held) { if (held) Input.held.Add(key); else Input.held.Remove(key); }
        public static void SetAxis(string name, float value) { Input.axes[name] = value; }
        public static void SetMouse(bool held, float guiX, float guiY)
        {
            Input.mouseHeld = held;
            Input.mousePos = new Vector3(guiX, Screen.height - guiY, 0f);
        }

        public static void Frame()
        {
            inFrame = true;
            try { RunFrame(); }
            finally { inFrame = false; }
        }

        static void RunFrame()
        {
            Time.frameCountValue++;
            // Each frame advances exactly one sixtieth of a second times timeScale in this stub,
            // whatever time really passed; Unity measures the real time between frames.
            Time.deltaTimeValue = FrameTime * Time.timeScaleValue;
            Time.timeD += Time.deltaTimeValue;
            Input.BeginFrame();

            List<MonoBehaviour> scripts = Scripts();
            // Awake and Start of scripts that have not run yet
            foreach (MonoBehaviour mb in scripts) EnsureStarted(mb);
            foreach (MonoBehaviour mb in scripts)
                if (Runs(mb)) { EnsureStarted(mb); Call(mb, "Update", null); }
            foreach (MonoBehaviour mb in scripts)
                if (Runs(mb) && mb.started) Call(mb, "LateUpdate", null);

            // Coroutines and Invoke resume after LateUpdate, and physics steps after them, once
            // per frame with no FixedUpdate message; in Unity physics and FixedUpdate run before
            // Update, and a coroutine that yielded null resumes between Update and LateUpdate.
            StepCoroutines();
            StepInvokes();

            try { Physics.Step(); } catch (Exception e) { LogException(e); }

            try { GUI.BeginFrame(); } catch (Exception e) { LogException(e); }
            // OnGUI is called once per frame here; Unity calls it several times a frame, once for
            // each GUI event such as layout and repaint.
            foreach (MonoBehaviour mb in Scripts())
                if (Runs(mb) && mb.started) Call(mb, "OnGUI", null);
            try { GUI.EndFrame(); } catch (Exception e) { LogException(e); }

            ProcessDestroys();
            if (pendingScene >= 0) LoadSceneNow(pendingScene);
            try { PlayerPrefs.Flush(); } catch (Exception e) { LogException(e); }
        }

        // ================= internal hooks =================

        // every live scene object, active or not, in creation order (prefabs excluded)
        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in objects.ToArray()) if (!go.destroyed) yield return go;
        }

        // calls `method` on each enabled MonoBehaviour of go that has it (trigger and collision messages, as in
        // Unity, also go to disabled scripts); exceptions are printed
        internal static void CallScripts(GameObject go, string method, object arg)
        {
            if (ReferenceEquals(go, null) || go.destroyed) return;
            bool includeDisabled = method.StartsWith("OnTrigger") || method.StartsWith("OnCollision");
            foreach (Component c in go.components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed || !(mb.enabled || includeDisabled)) continue;
                MethodInfo m = FindMethod(mb.GetType(), method, arg != null ? 1 : 0);
                if (m != null) Invoke(mb, m, arg);
            }
        }

        internal static void LogException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        // ================= objects =================

        internal static void Register(GameObject go, bool recursive)
        {
            if (!go.inScene && !go.isPrefab) { go.inScene = true; objects.Add(go); }
            if (recursive) foreach (Transform ch in go.tr.children) Register(ch.gameObject, true);
        }

        internal static void ComponentAdded(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null && inFrame && c.gameObject.inScene && c.gameObject.activeInHierarchy) Awake(mb);
        }

        // Awake of the scripts of an object that became active or was instantiated (in a scene). Outside a frame
        // (the host building) it waits for the end of the scene build or the next frame, unless forced.
        internal static void AwakeHierarchy(GameObject go, bool force)
        {
            if (!go.inScene || !go.activeInHierarchy || !(inFrame || force)) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Awake((MonoBehaviour)c);
            foreach (Transform ch in go.tr.children.ToArray()) AwakeHierarchy(ch.gameObject, force);
        }

        internal static void StopCoroutinesOfInactive(GameObject go)
        {
            foreach (Coroutine co in coroutines)
                if (!co.done && co.owner.gameObject != null && !co.owner.gameObject.activeInHierarchy) co.done = true;
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            pendingDestroys.Add(new KeyValuePair<Object, double>(obj, Time.timeD + delay));
        }

        static void ProcessDestroys()
        {
            if (pendingDestroys.Count == 0) return;
            var due = new List<Object>();
            for (int i = 0; i < pendingDestroys.Count; i++)
                if (pendingDestroys[i].Value <= Time.timeD + 1e-6) { due.Add(pendingDestroys[i].Key); pendingDestroys.RemoveAt(i--); }
            foreach (Object o in due) if (!o.destroyed) DestroyNow(o);
        }

        internal static void DestroyNow(Object obj)
        {
            var go = obj as GameObject;
            if (go != null)
            {
                if (go.tr.parentTr != null) { go.tr.parentTr.children.Remove(go.tr); go.tr.parentTr = null; }
                DestroyHierarchy(go);
                return;
            }
            var c = obj as Component;
            if (c != null)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
                DestroyComponent(c);
                c.owner.components.Remove(c);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyHierarchy(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) if (!c.destroyed) DestroyComponent(c);
            go.destroyed = true;
            objects.Remove(go);
            go.inScene = false;
            foreach (Transform ch in go.tr.children.ToArray()) DestroyHierarchy(ch.gameObject);
        }

        static void DestroyComponent(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null && mb.awoken) Call(mb, "OnDestroy", null);
            try { c.OnDestroyed(); } catch (Exception e) { LogException(e); }
            c.destroyed = true;
            if (mb != null)
            {
                foreach (Coroutine co in coroutines) if (co.owner == (object)mb) co.done = true;
                invokes.RemoveAll(i => ReferenceEquals(i.owner, mb));
            }
        }

        // ================= scripts =================

        static List<MonoBehaviour> Scripts()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                if (!go.destroyed)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
            return list;
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.gameObject.inScene && mb.gameObject.activeInHierarchy;
        }

        static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Call(mb, "Awake", null);
        }

        static void EnsureStarted(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.gameObject.inScene || !mb.gameObject.activeInHierarchy) return;
            Awake(mb);
            if (mb.started || !mb.enabled || mb.destroyed) return;
            mb.started = true;
            MethodInfo m = FindMethod(mb.GetType(), "Start", 0);
            if (m == null) return;
            object result = Invoke(mb, m, null);
            var routine = result as IEnumerator;
            if (routine != null && !mb.destroyed && mb.gameObject.activeInHierarchy)
                StartRoutine(new Coroutine(mb, routine, "Start"));
        }

        static void Call(MonoBehaviour mb, string method, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), method, arg != null ? 1 : 0);
            if (m != null) Invoke(mb, m, arg);
        }

        internal static object Invoke(MonoBehaviour mb, MethodInfo m, object arg)
        {
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { arg } : null);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { LogException(e); }
            return null;
        }

        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

        // finds an instance method by name on the type or a base class (any access level); prefers the given
        // parameter count (0 or 1) and falls back to the other one
        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            string key = type.AssemblyQualifiedName + "|" + name + "|" + paramCount;
            MethodInfo result;
            if (methodCache.TryGetValue(key, out result)) return result;
            MethodInfo fallback = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && result == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == paramCount) { result = m; break; }
                    if (n <= 1 && fallback == null) fallback = m;
                }
            }
            if (result == null) result = fallback;
            methodCache[key] = result;
            return result;
        }

        // ================= coroutines and Invoke =================

        internal static void StartRoutine(Coroutine co)
        {
            coroutines.Add(co);
            Advance(co);
        }

        // runs the coroutine until its next wait; nested IEnumerators run to their end first
        static void Advance(Coroutine co)
        {
            while (!co.done && co.stack.Count > 0)
            {
                IEnumerator top = co.stack[co.stack.Count - 1];
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); co.done = true; break; }
                if (co.done) break;
                if (!more) { co.stack.RemoveAt(co.stack.Count - 1); continue; }
                object y = top.Current;
                co.waitFrame = Time.frameCountValue;
                co.waitUntil = 0;
                co.waitFor = null;
                if (y is IEnumerator) { co.stack.Add((IEnumerator)y); continue; }
                if (y is WaitForSeconds) co.waitUntil = Time.timeD + ((WaitForSeconds)y).seconds;
                else if (y is Coroutine) co.waitFor = (Coroutine)y;
                // Any other yielded value, including null, WaitForEndOfFrame and
                // WaitForFixedUpdate, just waits one frame in this stub; Unity gives the
                // end-of-frame and fixed-update waits and custom yield instructions their own
                // timing.
                return;
            }
            co.done = true;
        }

        static void StepCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (co.waitFrame >= Time.frameCountValue) continue;
                if (co.waitUntil > Time.timeD + 1e-6) continue;
                if (co.waitFor != null && !co.waitFor.done) continue;
                Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
        {
            invokes.Add(new InvokeEntry { owner = mb, method = method, due = Time.timeD + delay, frame = Time.frameCountValue });
        }

        static void StepInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (e.frame >= Time.frameCountValue || e.due > Time.timeD + 1e-6) continue;
                invokes.Remove(e);
                if (e.owner.destroyed) continue;
                MethodInfo m = FindMethod(e.owner.GetType(), e.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
                else Invoke(e.owner, m, null);
            }
        }
    }
}
