// Stand-in for Unity's Behaviour: a component that can be enabled and disabled (OnEnable/OnDisable follow).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (gameObjectField != null) Engine.Sync(this);
            }
        }

        internal override bool LifecycleEnabled { get { return enabledField; } }
    }
}
