// Stand-in for Unity's player loop (host side): scene load, frame steps, lifecycle messages, Destroy queue, reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool building;

        // ---- host API ----

        /// <summary>Runs build(); the objects it makes get Awake/OnEnable only after it returns, in creation order.</summary>
        public static void LoadScene(Action build)
        {
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (Component c in components.ToArray()) Sync(c);
        }

        /// <summary>One frame of dt seconds (unscaled).</summary>
        public static void Step(float dt = 1f / 30)
        {
            Time.Advance(Math.Max(0f, dt));
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (Component c in components.ToArray())
                {
                    if (c.started || !c.live || c.destroyed) continue;
                    c.started = any = true;
                    CallMessage(c, "Start");
                }
                if (!any) break;
            }
            // Only Update and LateUpdate are sent, and physics steps once, after Update. Unity
            // also sends FixedUpdate and runs physics on a fixed timestep before Update, zero or
            // more times per frame.
            Walk("Update");
            Physics.Step();
            Coroutine.RunPass();
            MonoBehaviour.RunInvokes();
            Walk("LateUpdate");
            foreach (Component c in components.ToArray())
                if (c.live && !c.destroyed) c.OnEngineFrame();
            Coroutine.RunEndOfFrame();
            RunDestroyQueue();
            gameObjects.RemoveAll(g => g.destroyed);
            components.RemoveAll(c => c.destroyed);
            colliders.RemoveAll(c => c.destroyed);
            Input.EndFrame();
        }

        /// <summary>Steps frames until `seconds` of unscaled time passed or Application.Quit was called.</summary>
        public static void Run(float seconds, float dt = 1f / 30)
        {
            int frames = (int)Math.Ceiling(seconds / dt - 1e-4);
            for (int i = 0; i < frames && !Application.QuitRequested; i++) Step(dt);
        }

        /// <summary>Unloads the scene (OnDisable and OnDestroy, as Unity does) and resets time and the data stand-ins.</summary>
        public static void Reset()
        {
            foreach (Component c in components.ToArray()) Retire(c);
            foreach (GameObject g in gameObjects) g.destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            gameObjects.Clear();
            components.Clear();
            colliders.Clear();
            pendingDestroy.Clear();
            Coroutine.running.Clear();
            MonoBehaviour.ResetAll();
            Physics.ResetAll();
            building = false;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reset();
            Resources.Reset();
            Application.Reset();
            Random.Reset();
        }

        // ---- lifecycle ----

        internal static void Register(Component c)
        {
            components.Add(c);
            if (c is Collider) colliders.Add((Collider)c);
        }

        static void Walk(string message)
        {
            foreach (Component c in components.ToArray())
                if (c.started && c.live && !c.destroyed) CallMessage(c, message);
        }

        /// <summary>Brings a component's Awake/OnEnable/OnDisable state in line with its object and enabled flag.</summary>
        internal static void Sync(Component c)
        {
            if (building || c.destroyed || c.gameObjectField.dying) return;
            bool active = c.gameObjectField.activeInHierarchy;
            if (active && !c.awoken)
            {
                c.awoken = true;
                CallMessage(c, "Awake");
                if (c.destroyed) return;
                active = c.gameObjectField.activeInHierarchy;
            }
            bool want = active && c.LifecycleEnabled;
            if (want && !c.live) { c.live = true; CallMessage(c, "OnEnable"); }
            else if (!want && c.live) { c.live = false; CallMessage(c, "OnDisable"); }
            if (!active && c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
        }

        internal static void SyncTree(GameObject root)
        {
            if (building) return;
            var tree = new List<GameObject>();
            CollectTree(root, tree);
            var list = new List<Component>();
            foreach (GameObject g in tree) list.AddRange(g.components);
            foreach (Component c in list) Sync(c);
        }

        internal static void CollectTree(GameObject root, List<GameObject> into)
        {
            into.Add(root);
            foreach (Transform t in root.transform.children) CollectTree(t.gameObject, into);
        }

        // ---- messages ----

        /// <summary>The method `name` with argCount parameters on the class chain, any access level (cached).</summary>
        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argCount && !m.ContainsGenericParameters) { found = m; break; }
            methods[key] = found;
            return found;
        }

        static void CallMessage(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name, 0);
            if (m != null) Call(c, m, null);
        }

        /// <summary>Invokes a message method; one that returns IEnumerator is started as a coroutine. Exceptions are logged.</summary>
        internal static void Call(Component c, MethodInfo m, object[] args)
        {
            object result;
            try { result = m.Invoke(c, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException ?? e); return; }
            // Any message that returns an IEnumerator is started as a coroutine here, Update and
            // LateUpdate included. Unity runs Start that way but rejects Update, LateUpdate and
            // FixedUpdate as coroutines with an error.
            IEnumerator routine = result as IEnumerator;
            if (routine != null && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine(routine);
        }

        internal static void LogException(Exception e) { Debug.LogError(e.ToString()); }

        internal static bool SendMessage(GameObject go, string name, object value, bool hasArg, SendMessageOptions options)
        {
            bool received = false;
            if (!go.destroyed && go.activeInHierarchy)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c.destroyed) continue;
                    MethodInfo m = hasArg ? FindMethod(c.GetType(), name, 1) : null;
                    if (m != null && value != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) m = null;
                    object[] args = m != null ? new object[] { value } : null;
                    if (m == null) m = FindMethod(c.GetType(), name, 0);
                    if (m == null) continue;
                    received = true;
                    Call(c, m, args);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
            return received;
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj, float due)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, due));
        }

        static void RunDestroyQueue()
        {
            for (int i = 0; i < pendingDestroy.Count; i++)
            {
                var entry = pendingDestroy[i];
                if (Time.time < entry.Value) continue;
                pendingDestroy.RemoveAt(i--);
                if (!entry.Key.destroyed) DestroyNow(entry.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                if (go.dying) return;
                var tree = new List<GameObject>();
                CollectTree(go, tree);
                foreach (GameObject g in tree) g.dying = true;
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.ToArray()) Retire(c);
                foreach (GameObject g in tree) g.destroyed = true;
                Transform t = go.transform;
                if (t.parentField != null) t.parentField.children.Remove(t);
            }
            else if (comp is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (comp != null)
            {
                Retire(comp);
                comp.gameObjectField.components.Remove(comp);
            }
            else obj.destroyed = true;
        }

        // OnDisable (if enabled) and OnDestroy (if awoken), then the component is gone.
        static void Retire(Component c)
        {
            if (c.destroyed) return;
            if (c.live) { c.live = false; CallMessage(c, "OnDisable"); }
            if (c.awoken) { c.awoken = false; CallMessage(c, "OnDestroy"); }
            if (c is MonoBehaviour) { ((MonoBehaviour)c).StopAllCoroutines(); ((MonoBehaviour)c).CancelInvoke(); }
            c.destroyed = true;
        }
    }
}
