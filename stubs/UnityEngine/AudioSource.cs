// Stand-in for Unity's AudioSource: its settings only; Play, Stop and PlayOneShot do nothing (there is no sound device).
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public AudioClip clip;

        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) { }
    }
}
