// Stand-in for Unity's AudioClip: a named clip; there is no sound data.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }
}
