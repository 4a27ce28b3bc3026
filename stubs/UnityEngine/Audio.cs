// Part of the stand-in for the Unity engine: audio sources and clips, which hold their values and sound nothing.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    // Playing lasts the clip's length, or until stopped when it loops.
    // The listener's master volume, kept as set.
    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        float m_started = -1f;
        public AudioSource() { volume = 1f; }
        public AudioClip clip { get; set; }
        public float volume { get; set; }
        public bool loop { get; set; }
        public bool isPlaying
        {
            get { return m_started >= 0f && clip != null && (loop || Time.time - m_started < clip.length); }
        }
        public void Play() { m_started = Time.time; }
        public void PlayDelayed(float delay) { m_started = Time.time + delay; }
        public void Stop() { m_started = -1f; }
    }
}
