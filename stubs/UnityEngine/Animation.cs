// Part of the stand-in for the Unity engine: animation, which keeps clips, states and play times and moves nothing.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    // A clip's place in an Animation: its time runs from when it was played, at its speed.
    public class AnimationState
    {
        float m_start, m_offset;
        bool m_enabled;
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; speed = 1f; weight = 1f; }
        public AnimationClip clip { get; private set; }
        public string name { get; private set; }
        public float speed { get { return m_speed; } set { float t = time; m_speed = value; time = t; } }
        float m_speed = 1f;
        public float weight { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }
        public bool enabled
        {
            get { return m_enabled; }
            set { if (value && !m_enabled) { m_enabled = true; time = 0f; } m_enabled = value; }
        }
        public float time
        {
            get { return m_enabled ? m_offset + (Time.time - m_start) * m_speed : m_offset; }
            set { m_offset = value; m_start = Time.time; }
        }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
        public static implicit operator bool(AnimationState s) { return s != null; }
        internal bool Running(WrapMode fallback)
        {
            WrapMode w = wrapMode == WrapMode.Default ? fallback : wrapMode;
            return m_enabled && (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || time < length);
        }
    }

    public class Animation : Behaviour
    {
        List<AnimationState> m_states = new List<AnimationState>();
        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public bool isPlaying { get { return m_states.Exists(s => s.Running(wrapMode)); } }

        internal override Component CopyForClone()
        {
            Animation a = (Animation)base.CopyForClone();
            a.m_states = new List<AnimationState>();
            foreach (AnimationState s in m_states)
                a.m_states.Add(new AnimationState(s.clip, s.name) { speed = s.speed, weight = s.weight, wrapMode = s.wrapMode });
            return a;
        }

        public AnimationState this[string name] { get { return m_states.Find(s => s.name == name); } }
        public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s != null ? s.clip : null; }
        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_states.Add(new AnimationState(clip, newName));
            if (this.clip == null) this.clip = clip;
        }
        public void RemoveClip(string clipName) { m_states.RemoveAll(s => s.name == clipName); }

        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        /// <summary>
        /// The mode is ignored: every other state is stopped, since layers are not kept here, while
        /// in Unity StopSameLayer stops only the states on the same layer.
        /// </summary>
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState state = this[animation];
            if (state == null) return false;
            foreach (AnimationState s in m_states) if (s != state) s.enabled = false;
            if (!state.Running(wrapMode)) state.enabled = false;
            state.enabled = true;
            return true;
        }
        /// <summary>
        /// This plays at once with no blend, whereas Unity's CrossFade fades the weights over
        /// fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.Running(wrapMode); }
        public void Stop() { foreach (AnimationState s in m_states) { s.enabled = false; s.time = 0f; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
        public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }
        /// <summary>
        /// This does nothing here, since nothing is animated; Unity's Sample applies the current
        /// states to the object.
        /// </summary>
        public void Sample() { }
    }

    public class Animator : Behaviour
    {
        public AnimatorCullingMode cullingMode { get; set; }
    }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
        }
    }

    // Cubic Hermite curve through its keys, held flat before the first key and after the last.
    public class AnimationCurve
    {
        Keyframe[] m_keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public Keyframe[] keys
        {
            get { return (Keyframe[])m_keys.Clone(); }
            set
            {
                m_keys = (Keyframe[])(value ?? new Keyframe[0]).Clone();
                System.Array.Sort(m_keys, (a, b) => a.time.CompareTo(b.time));
            }
        }
        public int length { get { return m_keys.Length; } }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }

        public float Evaluate(float t)
        {
            if (m_keys.Length == 0) return 0f;
            if (t <= m_keys[0].time) return m_keys[0].value;
            Keyframe last = m_keys[m_keys.Length - 1];
            if (t >= last.time) return last.value;
            int i = 1;
            while (m_keys[i].time < t) i++;
            Keyframe a = m_keys[i - 1], b = m_keys[i];
            float dt = b.time - a.time;
            if (dt <= 0f) return b.value;
            float s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
            return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * dt * a.outTangent
                 + (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * dt * b.inTangent;
        }

        // Gives the key one tangent, the mean of the slopes to its neighbours.
        public void SmoothTangents(int index, float weight)
        {
            // The weight argument is not used in this stub; in Unity it weights the smoothing of
            // the key's tangents.
            if (index < 0 || index >= m_keys.Length) return;
            float sum = 0f;
            int n = 0;
            if (index > 0) { sum += Slope(m_keys[index - 1], m_keys[index]); n++; }
            if (index < m_keys.Length - 1) { sum += Slope(m_keys[index], m_keys[index + 1]); n++; }
            float tangent = n > 0 ? sum / n : 0f;
            m_keys[index].inTangent = tangent;
            m_keys[index].outTangent = tangent;
        }
        static float Slope(Keyframe a, Keyframe b) { return b.time > a.time ? (b.value - a.value) / (b.time - a.time) : 0f; }
    }
}
