// Stand-in for Unity's Animator: parameters set on it are not kept; no state machine runs.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetFloat(string name, float value) { }
    }
}
