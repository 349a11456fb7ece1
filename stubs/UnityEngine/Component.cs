// Stand-in for Unity's Component: the gameObject it sits on, shortcuts to its siblings, engine hooks.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectField;
        internal bool awoken, live, started;

        public GameObject gameObject { get { return gameObjectField; } }
        public Transform transform { get { return gameObjectField == null ? null : gameObjectField.transform; } }
        public override string name { get { return gameObjectField.name; } set { gameObjectField.name = value; } }
        public string tag { get { return gameObjectField.tag; } set { gameObjectField.tag = value; } }
        public bool CompareTag(string tag) { return gameObjectField.tag == tag; }

        // Behaviours count only while enabled; other components follow their gameObject.
        internal virtual bool LifecycleEnabled { get { return true; } }

        /// <summary>Called once per frame after LateUpdate while the gameObject is active (and, for a Behaviour, enabled).</summary>
        protected internal virtual void OnEngineFrame() { }
        /// <summary>Called on each clone after Instantiate copied the fields.</summary>
        protected internal virtual void OnEngineCloned() { }

        public T GetComponent<T>() { return gameObjectField.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObjectField.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObjectField.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return gameObjectField.GetComponentsInChildren(type, includeInactive); }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
    }
}
