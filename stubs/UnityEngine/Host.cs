// Part of the stand-in for the Unity engine: the frame loop that the host program drives, Time and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
    // The host program's hook: it sets DataFolder, calls RunFrame once a frame and Quit at the end.
    public static class StandInHost
    {
        static string s_dataFolder;
        static readonly List<GameObject> s_objects = new List<GameObject>();
        static readonly List<Component> s_components = new List<Component>();
        static readonly List<WeakReference> s_assets = new List<WeakReference>();
        static readonly List<KeyValuePair<Object, float>> s_doomed = new List<KeyValuePair<Object, float>>();

        public static string DataFolder
        {
            get
            {
                if (s_dataFolder == null)
                {
                    string env = Environment.GetEnvironmentVariable("CYSAVEL_DATA");
                    s_dataFolder = !string.IsNullOrEmpty(env) ? env : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
                }
                return s_dataFolder;
            }
            set { s_dataFolder = value; }
        }

        public static bool QuitRequested { get; internal set; }

        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (MonoBehaviour b in Behaviours())
                if (!b.m_destroyed && !b.m_started && b.m_on)
                {
                    b.m_started = true;
                    Messages.Send(b, "Start");
                }
            Physics.StepTriggers();
            foreach (MonoBehaviour b in Behaviours()) if (!b.m_destroyed && b.m_started && b.m_on) Messages.Send(b, "Update");
            foreach (MonoBehaviour b in Behaviours()) if (!b.m_destroyed) b.RunCoroutines(false);
            foreach (MonoBehaviour b in Behaviours()) if (!b.m_destroyed) b.RunInvokes();
            foreach (MonoBehaviour b in Behaviours()) if (!b.m_destroyed && b.m_started && b.m_on) Messages.Send(b, "LateUpdate");
            foreach (MonoBehaviour b in Behaviours()) if (!b.m_destroyed) b.RunCoroutines(true);
            Action[] pending = s_atFrameEnd.ToArray();
            s_atFrameEnd.Clear();
            foreach (Action a in pending) a();
            foreach (KeyValuePair<Object, float> d in s_doomed.ToArray())
                if (d.Value <= Time.time)
                {
                    s_doomed.Remove(d);
                    DestroyNow(d.Key);
                }
        }

        // Quitting: every script hears OnApplicationQuit, then every object goes (OnDisable, OnDestroy).
        public static void Quit()
        {
            foreach (MonoBehaviour b in Behaviours()) if (!b.m_destroyed) Messages.Send(b, "OnApplicationQuit");
            foreach (GameObject go in Objects()) if (!go.m_destroyed && go.transform.m_parent == null) DestroyNow(go);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> r = new List<MonoBehaviour>();
            foreach (Component c in s_components) { MonoBehaviour b = c as MonoBehaviour; if (b != null) r.Add(b); }
            return r;
        }

        static readonly List<Action> s_atFrameEnd = new List<Action>();
        internal static void AtFrameEnd(Action a) { s_atFrameEnd.Add(a); }

        internal static void Register(GameObject go) { s_objects.Add(go); }
        internal static void Register(Component c) { s_components.Add(c); }
        internal static List<GameObject> Objects() { return new List<GameObject>(s_objects); }

        internal static void Track(Object asset)
        {
            if (s_assets.Count > 256) s_assets.RemoveAll(w => !w.IsAlive);
            s_assets.Add(new WeakReference(asset));
        }

        // An array of the type asked for, so that callers may cast it to that type's array.
        internal static Object[] FindAll(Type type, bool includeInactive)
        {
            List<Object> r = new List<Object>();
            if (type.IsAssignableFrom(typeof(GameObject)))
                foreach (GameObject go in s_objects) if (includeInactive || go.activeInHierarchy) r.Add(go);
            foreach (Component c in s_components)
                if (type.IsInstanceOfType(c) && !c.m_destroyed && (includeInactive || c.gameObject.activeInHierarchy)) r.Add(c);
            if (includeInactive)
                foreach (WeakReference w in s_assets.ToArray())
                {
                    Object o = w.Target as Object;
                    if (o != null && type.IsInstanceOfType(o)) r.Add(o);
                }
            Object[] a = (Object[])Array.CreateInstance(type, r.Count);
            r.CopyTo(a);
            return a;
        }

        internal static void ScheduleDestroy(Object obj, float at)
        {
            foreach (KeyValuePair<Object, float> d in s_doomed) if (ReferenceEquals(d.Key, obj)) return;
            s_doomed.Add(new KeyValuePair<Object, float>(obj, at));
        }

        // Loading a level: every root object not kept by DontDestroyOnLoad goes.
        internal static void ClearScene()
        {
            foreach (GameObject go in Objects())
                if (!go.m_destroyed && go.transform.m_parent == null && !go.m_keepOnLoad) DestroyNow(go);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go == null && comp == null) { obj.m_destroyed = true; return; }
            if (comp is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            List<Component> parts = new List<Component>();
            if (go != null) foreach (Transform t in go.transform.Subtree()) parts.AddRange(t.m_go.m_components);
            else parts.Add(comp);
            foreach (Component c in parts)
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.m_on && !c.m_destroyed) { b.m_on = false; Messages.Send(b, "OnDisable"); }
            }
            foreach (Component c in parts)
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.m_awoken && !c.m_destroyed) Messages.Send(b, "OnDestroy");
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) { mb.StopAllCoroutines(); mb.CancelInvoke(); }
            }
            foreach (Component c in parts) { c.m_destroyed = true; s_components.Remove(c); }
            if (go != null)
            {
                foreach (Transform t in go.transform.Subtree()) { t.m_go.m_destroyed = true; s_objects.Remove(t.m_go); }
                Transform p = go.transform.m_parent;
                if (p != null) p.m_children.Remove(go.transform);
            }
            else comp.m_go.m_components.Remove(comp);
        }
    }

    public static class Time
    {
        static readonly Stopwatch s_clock = Stopwatch.StartNew();
        static float s_timeScale = 1f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float smoothDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        /// <summary>
        /// The stopwatch starts when Time's type is first initialised, which may be later than
        /// program start. Unity counts from when the application started.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }
        public static float timeScale { get { return s_timeScale; } set { s_timeScale = Mathf.Max(0f, value); } }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            // dt is used as given with no upper limit. Unity caps deltaTime at
            // Time.maximumDeltaTime.
            deltaTime = dt * s_timeScale;
            time += deltaTime;
            smoothDeltaTime = frameCount == 1 ? deltaTime : smoothDeltaTime + (deltaTime - smoothDeltaTime) * 0.2f;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; }
        internal AsyncOperation(bool done) { isDone = done; allowSceneActivation = true; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour m_owner;
        readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal readonly IEnumerator m_root;
        internal string m_method;
        internal bool m_done;
        object m_wait;
        float m_until;
        int m_frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_root = routine;
            m_stack.Push(routine);
        }

        internal bool Ready(bool endOfFrame)
        {
            if (m_wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.frameCount <= m_frame) return false;
            if (m_wait is WaitForSeconds) return Time.time >= m_until;
            Coroutine c = m_wait as Coroutine;
            if (c != null) return c.m_done;
            AsyncOperation op = m_wait as AsyncOperation;
            if (op != null) return op.isDone;
            WWW w = m_wait as WWW;
            if (w != null) return w.isDone;
            return true;
        }

        // Runs the routine up to its next yield; a yielded IEnumerator runs nested until it ends.
        internal void Step()
        {
            while (!m_done)
            {
                IEnumerator top = m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); m_done = true; return; }
                if (m_done) return;
                if (!more)
                {
                    m_stack.Pop();
                    if (m_stack.Count == 0) m_done = true;
                    continue;
                }
                object cur = top.Current;
                IEnumerator nested = cur as IEnumerator;
                if (nested != null) { m_stack.Push(nested); continue; }
                m_wait = cur;
                m_frame = Time.frameCount;
                WaitForSeconds ws = cur as WaitForSeconds;
                if (ws != null) m_until = Time.time + ws.m_seconds;
                return;
            }
        }
    }
}
