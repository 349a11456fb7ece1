// Stand-in for Unity's Animator: stores the parameters set on it; no state machine runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name)
        {
            float v;
            return floats.TryGetValue(name, out v) ? v : 0f;
        }

        protected internal override void OnEngineCloned() { floats = new Dictionary<string, float>(floats); }
    }
}
