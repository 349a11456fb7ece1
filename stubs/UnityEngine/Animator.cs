// Stand-in for Unity's Animator: takes the parameters set on it; no state machine runs.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetFloat(string name, float value) { }
    }
}
