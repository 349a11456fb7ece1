// Stand-in for Unity's AudioSource: playback state only (there is no sound device). isPlaying is true from Play
// until Stop; a one-shot does not change it.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public AudioClip clip;
        bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { }
    }
}
