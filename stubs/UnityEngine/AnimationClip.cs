// Stand-in for Unity's AnimationClip and WrapMode: a named clip with a length; no curves.
namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2
    }

    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode = WrapMode.Default;

        public AnimationClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }
}
