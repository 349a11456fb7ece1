// Stand-in for Unity's AnimationState: the play state of one clip in an Animation (time, speed, enabled...).
namespace UnityEngine
{
    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float time;
        public float speed = 1f;
        public WrapMode wrapMode;
        // True while the state plays.
        public bool enabled;

        internal AnimationState(AnimationClip clip, string name)
        {
            this.clip = clip;
            this.name = name;
            wrapMode = clip.wrapMode;
        }

        public float length { get { return clip.length; } }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }
    }
}
