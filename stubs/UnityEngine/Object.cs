// Part of the stand-in for the Unity engine: Object, Component, Behaviour, MonoBehaviour and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_nextId;
        internal string m_name = "";
        internal bool m_destroyed;
        internal int m_id = ++s_nextId;

        public Object() { if (!(this is GameObject) && !(this is Component)) StandInHost.Track(this); }

        public string name
        {
            get { Component c = this as Component; return c != null && c.m_go != null ? c.m_go.m_name : m_name; }
            set { Component c = this as Component; if (c != null && c.m_go != null) c.m_go.m_name = value ?? ""; else m_name = value ?? ""; }
        }

        public int GetInstanceID() { return m_id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            return xn || yn ? xn && yn : ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }
        public override int GetHashCode() { return m_id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj)) StandInHost.ScheduleDestroy(obj, Time.time + t);
        }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) StandInHost.DestroyNow(obj); }
        /// <summary>
        /// The allowDestroyingAssets flag is ignored in this stub and the call always goes to
        /// DestroyImmediate(obj); in Unity the flag decides whether assets may be destroyed.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = Cloner.TransformOf(target);
            if (t != null) t.root.gameObject.m_keepOnLoad = true;
        }
        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object[] FindObjectsOfType(Type type) { return StandInHost.FindAll(type, false); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            Object[] all = FindObjectsOfType(typeof(T));
            T[] r = new T[all.Length];
            Array.Copy(all, r, all.Length);
            return r;
        }

        internal virtual Object ShallowCopy() { return (Object)MemberwiseClone(); }
        internal void Renumber() { m_id = ++s_nextId; }
    }

    public class Component : Object
    {
        internal GameObject m_go;

        public GameObject gameObject { get { return m_go; } }
        public Transform transform { get { return m_go != null ? m_go.transform : null; } }
        public string tag { get { return m_go.tag; } set { m_go.tag = value; } }

        public T GetComponent<T>() { return m_go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return m_go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_go.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { m_go.GetComponentsInChildren<T>(includeInactive, result); }
        public T GetComponentInParent<T>() { return m_go.GetComponentInParent<T>(); }

        // The engine part's copy for Instantiate; parts holding collections give the copy its own.
        internal virtual Component CopyForClone() { return (Component)ShallowCopy(); }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        internal bool m_awoken, m_on;

        public bool enabled
        {
            get { return m_enabled; }
            set { if (m_enabled == value) return; m_enabled = value; Refresh(); }
        }
        public bool isActiveAndEnabled { get { return m_on; } }

        internal override Component CopyForClone()
        {
            Behaviour b = (Behaviour)base.CopyForClone();
            b.m_awoken = b.m_on = false;
            return b;
        }

        // Brings Awake / OnEnable / OnDisable in line with the enabled flag and the object's active state.
        internal void Refresh()
        {
            if (m_destroyed || m_go == null) return;
            bool active = m_go.activeInHierarchy;
            if (active && !m_awoken)
            {
                m_awoken = true;
                Messages.Send(this, "Awake");
                if (m_destroyed) return;
            }
            bool on = active && m_enabled;
            if (on == m_on) return;
            m_on = on;
            if (!on) { MonoBehaviour mb = this as MonoBehaviour; if (mb != null && !active) mb.StopAllCoroutines(); }
            Messages.Send(this, on ? "OnEnable" : "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_started;
        internal readonly List<Coroutine> m_routines = new List<Coroutine>();
        internal readonly List<InvokeCall> m_invokes = new List<InvokeCall>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (m_go == null || !m_go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            m_routines.Add(c);
            c.Step();
            if (c.m_done) m_routines.Remove(c);
            return c;
        }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Messages.Find(GetType(), methodName, value == null ? 0 : 1) ?? Messages.Find(GetType(), methodName, 0);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            IEnumerator e = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
            Coroutine c = StartCoroutine(e);
            if (c != null) c.m_method = methodName;
            return c;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) Stop(routine); }
        public void StopCoroutine(string methodName) { foreach (Coroutine c in m_routines.ToArray()) if (c.m_method == methodName) Stop(c); }
        public void StopAllCoroutines() { foreach (Coroutine c in m_routines.ToArray()) Stop(c); }
        void Stop(Coroutine c) { c.m_done = true; m_routines.Remove(c); }

        public void Invoke(string methodName, float time) { m_invokes.Add(new InvokeCall(methodName, Time.time + time, -1f)); }
        /// <summary>
        /// A repeatRate of zero or less is kept here and runs once, since RunInvokes only repeats
        /// calls whose rate is above zero; Unity instead throws for a repeat rate that is not above
        /// a small positive minimum.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            m_invokes.Add(new InvokeCall(methodName, Time.time + time, repeatRate));
        }
        public void CancelInvoke() { m_invokes.Clear(); }
        public void CancelInvoke(string methodName) { m_invokes.RemoveAll(i => i.method == methodName); }

        internal void RunInvokes()
        {
            foreach (InvokeCall i in m_invokes.ToArray())
            {
                if (m_destroyed) return;
                if (!m_invokes.Contains(i) || Time.time < i.at) continue;
                if (i.rate > 0f) i.at += i.rate; else m_invokes.Remove(i);
                Messages.Send(this, i.method);
            }
        }
        internal void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in m_routines.ToArray())
            {
                if (m_destroyed) return;
                if (!c.m_done && c.Ready(endOfFrame)) c.Step();
                if (c.m_done) m_routines.Remove(c);
            }
        }
    }

    internal sealed class InvokeCall
    {
        public readonly string method;
        public float at;
        public readonly float rate;
        public InvokeCall(string method, float at, float rate) { this.method = method; this.at = at; this.rate = rate; }
    }

    // Finds the messages (Awake, Update, ...) by name through reflection, once per type, name and
    // number of arguments (none or one).
    internal static class Messages
    {
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

        public static MethodInfo Find(Type type, string name, int args)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!s_cache.TryGetValue(type, out byName)) s_cache[type] = byName = new Dictionary<string, MethodInfo[]>();
            MethodInfo[] found;
            if (!byName.TryGetValue(name, out found))
            {
                byName[name] = found = new MethodInfo[2];
                for (Type t = type; t != null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        int n = m.GetParameters().Length;
                        if (m.Name == name && n < 2 && found[n] == null && !m.IsGenericMethodDefinition) found[n] = m;
                    }
            }
            return args < 2 ? found[args] : null;
        }

        // Calls the message if the type has it; a coroutine message (IEnumerator) is started as a coroutine.
        public static bool Send(Object target, string name, params object[] args)
        {
            MethodInfo m = Find(target.GetType(), name, args.Length);
            if (m == null) return false;
            try
            {
                object r = m.Invoke(target, args.Length == 0 ? null : args);
                IEnumerator e = r as IEnumerator;
                MonoBehaviour mb = target as MonoBehaviour;
                if (e != null && mb != null) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException ?? ex);
            }
            return true;
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        /// <summary>
        /// This stub has only the one- and two-type constructors, so m_Type2 is never set; Unity
        /// also has a three-type constructor that fills it.
        /// </summary>
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;
        /// <summary>
        /// Only the item name is taken here; Unity's ContextMenu also has constructors that take a
        /// validate flag and a priority.
        /// </summary>
        public ContextMenu(string itemName) { menuItem = itemName; }
    }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }
}
