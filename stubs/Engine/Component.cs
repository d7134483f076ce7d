// Part of the stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (coroutines, Invoke),
// the yield instructions and the inspector attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.tr; } }
        internal override string GetName() { return owner != null ? owner.name : base.GetName(); }
        internal override void SetName(string value) { if (owner != null) owner.name = value; else base.SetName(value); }

        // hooks for the other stand-in parts
        internal virtual void OnAddedToObject() { }   // after AddComponent put it on its object
        internal virtual void AfterClone() { }        // on the copy made by Instantiate, after references are remapped
        internal virtual void OnDestroyed() { }       // when the component (or its object) is destroyed
        internal virtual void ResetForClone() { }     // engine use: clears per-instance runtime state of a copy

        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public Component[] GetComponentsInChildren(Type type) { return owner.GetComponentsInChildren(type); }

        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Here this is a plain field, so turning it off or on calls nothing; in Unity, setting
        /// enabled on a MonoBehaviour calls its OnDisable or OnEnable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void ResetForClone() { awoken = false; started = false; }


        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutineNamed(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName, value != null ? 1 : 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
            IEnumerator e;
            try { e = (IEnumerator)m.Invoke(this, args); }
            catch (TargetInvocationException ex) { EngineHost.LogException(ex.InnerException ?? ex); return null; }
            return StartCoroutineNamed(e, methodName);
        }
        Coroutine StartCoroutineNamed(IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (destroyed || owner == null || !owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine, methodName);
            EngineHost.StartRoutine(co);
            return co;
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in EngineHost.coroutines) if (c.owner == this && c.methodName == methodName) c.done = true;
        }

        // ---- Invoke ----
        public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        internal readonly List<IEnumerator> stack = new List<IEnumerator>();
        internal bool done;
        internal int waitFrame;          // resume only in a later frame than this one
        internal double waitUntil;       // and not before this scaled time
        internal Coroutine waitFor;      // and not before this coroutine is done

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Add(routine);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
