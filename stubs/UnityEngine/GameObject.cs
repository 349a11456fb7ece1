// Stand-in for Unity's GameObject: components, tag, active state with lifecycle, messages, finders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool dying;
        readonly Transform transformField;

        public string tag = "Untagged";
        public int layer;
        public bool isStatic;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool unused)
        {
            this.name = name;
            Engine.gameObjects.Add(this);
            transformField = new Transform();
            Attach(transformField);
        }

        internal void Attach(Component c)
        {
            c.gameObjectField = this;
            components.Add(c);
            Engine.Register(c);
        }

        public Transform transform { get { return transformField; } }
        public GameObject gameObject { get { return this; } }
        public bool CompareTag(string tag) { return this.tag == tag; }

        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transformField; t != null; t = t.parentField)
                    if (!t.gameObjectField.activeSelfField) return false;
                return true;
            }
        }
        public void SetActive(bool value)
        {
            if (activeSelfField == value || destroyed) return;
            activeSelfField = value;
            Engine.SyncTree(this);
        }

        // ---- components ----
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transformField;
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.Sync(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T && !c.destroyed) return (T)(object)c;
            return default(T);
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T && !c.destroyed) list.Add((T)(object)c);
            return list.ToArray();
        }
        public Component[] GetComponents(Type type)
        {
            var list = new List<Component>();
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) list.Add(c);
            return list.ToArray();
        }
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>(false);
            return all.Length > 0 ? all[0] : default(T);
        }
        public Component GetComponentInChildren(Type type)
        {
            Component[] all = GetComponentsInChildren(type, false);
            return all.Length > 0 ? all[0] : null;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<Component>();
            Collect(transformField, typeof(T), includeInactive, list);
            var result = new T[list.Count];
            for (int i = 0; i < result.Length; i++) result[i] = (T)(object)list[i];
            return result;
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var list = new List<Component>();
            Collect(transformField, type, includeInactive, list);
            return list.ToArray();
        }
        static void Collect(Transform t, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            foreach (Component c in t.gameObjectField.components)
                if (type.IsInstanceOfType(c) && !c.destroyed) list.Add(c);
            foreach (Transform child in t.children) Collect(child, type, includeInactive, list);
        }

        // ---- legacy shortcuts ----
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        // ---- messages ----
        public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { Engine.SendMessage(this, methodName, null, false, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.SendMessage(this, methodName, value, true, options); }
        public void BroadcastMessage(string methodName) { Broadcast(methodName, null, false, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object value) { Broadcast(methodName, value, true, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { Broadcast(methodName, null, false, options); }
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options) { Broadcast(methodName, value, true, options); }
        void Broadcast(string methodName, object value, bool hasArg, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            var tree = new List<GameObject>();
            Engine.CollectTree(this, tree);
            bool received = false;
            foreach (GameObject g in tree)
                if (g.activeInHierarchy && Engine.SendMessage(g, methodName, value, hasArg, SendMessageOptions.DontRequireReceiver)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        // ---- finders (active objects only) ----
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            bool fromRoot = name.StartsWith("/");
            int first = fromRoot ? 1 : 0;
            foreach (GameObject g in Engine.gameObjects)
            {
                if (g.destroyed || g.name != parts[first] || !g.activeInHierarchy) continue;
                if (fromRoot && g.transform.parentField != null) continue;
                Transform t = g.transform;
                for (int i = first + 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject g in Engine.gameObjects)
                if (!g.destroyed && g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject g in Engine.gameObjects)
                if (!g.destroyed && g.tag == tag && g.activeInHierarchy) list.Add(g);
            return list.ToArray();
        }
    }
}
