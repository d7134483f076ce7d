// Part of the stand-in for the Unity engine: audio holds its values only; nothing is heard.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        bool m_Playing, m_Paused;

        public bool isPlaying { get { return m_Playing && !m_Paused; } }
        public void Play() { m_Playing = true; m_Paused = false; }
        public void Stop() { m_Playing = false; m_Paused = false; }
        public void Pause() { m_Paused = true; }
        public void UnPause() { m_Paused = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
