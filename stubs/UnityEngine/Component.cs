// Stand-in for Unity's Component: the gameObject it sits on, shortcuts to its siblings, messages, engine hooks.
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
        public Component GetComponent(Type type) { return gameObjectField.GetComponent(type); }
        public Component GetComponent(string type) { return gameObjectField.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObjectField.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return gameObjectField.GetComponents(type); }
        public T GetComponentInChildren<T>() { return gameObjectField.GetComponentInChildren<T>(); }
        public Component GetComponentInChildren(Type type) { return gameObjectField.GetComponentInChildren(type); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObjectField.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return gameObjectField.GetComponentsInChildren(type, includeInactive); }

        public void SendMessage(string methodName) { gameObjectField.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObjectField.SendMessage(methodName, value); }
        public void SendMessage(string methodName, SendMessageOptions options) { gameObjectField.SendMessage(methodName, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObjectField.SendMessage(methodName, value, options); }
        public void BroadcastMessage(string methodName) { gameObjectField.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object value) { gameObjectField.BroadcastMessage(methodName, value); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { gameObjectField.BroadcastMessage(methodName, options); }
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { gameObjectField.BroadcastMessage(methodName, value, options); }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
    }
}
