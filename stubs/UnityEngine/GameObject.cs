// Stand-in for Unity's GameObject: components, tag, active state with lifecycle, messages.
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

        /// <summary>
        /// Any string can be stored as the tag here; Unity rejects a tag that is not defined in its
        /// tag list when it is assigned.
        /// </summary>
        public string tag = "Untagged";
        public bool isStatic;

        public GameObject(string name) : this(name, false) { }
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
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T && !c.destroyed) list.Add((T)(object)c);
            return list.ToArray();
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

        // ---- legacy shortcut ----
        public Animation animation { get { return GetComponent<Animation>(); } }

        // ---- messages ----
        public void SendMessage(string methodName, SendMessageOptions options) { Engine.SendMessage(this, methodName, null, false, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.SendMessage(this, methodName, value, true, options); }
    }
}
