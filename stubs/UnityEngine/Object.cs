// Stand-in for Unity's Object: name, Unity null for destroyed objects, Destroy, Instantiate (hierarchy clone), finders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        internal int instanceId = ++nextId;
        internal bool destroyed;
        string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public override string ToString()
        {
            return IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";
        }

        internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Equality here is by reference only, so a destroyed object never equals null through
        /// Equals, unlike Unity, whose Equals treats a destroyed object as equal to null just as ==
        /// does.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return instanceId; }

        // ---- destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.QueueDestroy(obj, Time.time + Math.Max(0f, t));
        }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }
        /// <summary>
        /// The body is empty, so this does nothing in this stub, whereas Unity keeps the target
        /// object alive when a new scene is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        // ---- finders ----
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            if (typeof(GameObject).IsAssignableFrom(type))
            {
                foreach (GameObject g in Engine.gameObjects)
                    if (!g.destroyed && g.activeInHierarchy) found.Add(g);
            }
            else
            {
                foreach (Component c in Engine.components)
                    if (!c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) found.Add(c);
            }
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }

        // ---- instantiate ----
        public static Object Instantiate(Object original) { return Clone(original, false, Vector3.zero, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, true, position, rotation);
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if (source == null && original is Component) source = ((Component)original).gameObject;
            if (source == null)
            {
                // An asset (Material, clip...): a field-by-field copy.
                Object copy = (Object)original.MemberwiseClone();
                // The MemberwiseClone above is shallow, so reference fields, such as a Material's
                // property dictionaries, stay shared with the original, whereas Unity's
                // Instantiate gives an independent copy of the asset.
                copy.instanceId = ++nextId;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(source, null, map);
            root.name = source.name + "(Clone)";
            if (place) { root.transform.position = position; root.transform.rotation = rotation; }
            var pairs = new List<KeyValuePair<Object, Object>>(map);
            foreach (var pair in pairs)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            foreach (var pair in pairs)
                if (pair.Value is Component) ((Component)pair.Value).OnEngineCloned();
            Engine.SyncTree(root);
            return original is Component ? map[original] : root;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, false);
            go.tag = src.tag;
            go.isStatic = src.isStatic;
            go.activeSelfField = src.activeSelf;
            Transform t = go.transform, st = src.transform;
            t.localPositionField = st.localPosition;
            t.localRotationField = st.localRotation;
            if (parent != null) { t.parentField = parent; parent.children.Add(t); }
            map[src] = go;
            map[st] = t;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.children.ToArray())
                if (!child.destroyed) CloneTree(child.gameObject, t, map);
            return go;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour)
                 && type != typeof(Component) && type != typeof(Object) && type != null; type = type.BaseType)
            {
                // Every instance field is copied here, including private non-serialized ones and
                // delegates, whereas Unity's Instantiate copies only the fields it serializes.
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map, 0));
            }
            if (from is Behaviour) ((Behaviour)to).enabledField = ((Behaviour)from).enabledField;
        }

        // Objects inside the cloned hierarchy point at their clones; arrays, lists and [Serializable] classes are copied.
        static object Remap(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || depth > 8) return value;
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) { Object c; return map.TryGetValue(o, out c) ? c : value; }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string) return value;
            if (value is Array)
            {
                Array a = (Array)((Array)value).Clone();
                if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map, depth + 1), i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) list.Add(Remap(item, map, depth + 1));
                return list;
            }
            Delegate d = value as Delegate;
            if (d != null)
            {
                Object target = d.Target as Object, mapped;
                if (target != null && map.TryGetValue(target, out mapped) && d.GetInvocationList().Length == 1)
                    return Delegate.CreateDelegate(t, mapped, d.Method);
                return value;
            }
            if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly == typeof(Object).Assembly)
            {
                object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(copy, Remap(f.GetValue(value), map, depth + 1));
                return copy;
            }
            return value;
        }
    }
}
