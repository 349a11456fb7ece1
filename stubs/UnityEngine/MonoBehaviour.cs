// Stand-in for Unity's MonoBehaviour: coroutines (started and stopped by name too), Invoke/InvokeRepeating/CancelInvoke.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        sealed class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeat;
            public bool cancelled;
        }

        static readonly List<Invocation> invocations = new List<Invocation>();
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return StartNamed(methodName, null, false); }
        Coroutine StartNamed(string methodName, object value, bool hasArg)
        {
            MethodInfo m = Engine.FindMethod(GetType(), methodName, hasArg ? 1 : 0);
            if (m == null && hasArg) m = Engine.FindMethod(GetType(), methodName, 0);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
            Coroutine c = Coroutine.Start(this, m.Invoke(this, args) as IEnumerator);
            if (c != null) c.method = methodName;
            return c;
        }
        /// <summary>Stops the coroutines started by this method name.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in routines.ToArray()) if (c.method == methodName) c.Stop();
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in routines.ToArray()) c.Stop();
        }

        // ---- invokes (go on while the object is inactive, stop when it is destroyed) ----
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invocations.Add(new Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        }
        public void CancelInvoke()
        {
            foreach (Invocation i in invocations) if (i.target == (object)this) i.cancelled = true;
        }
        public void CancelInvoke(string methodName)
        {
            foreach (Invocation i in invocations) if (i.target == (object)this && i.method == methodName) i.cancelled = true;
        }

        internal static void RunInvokes()
        {
            foreach (Invocation i in invocations.ToArray())
            {
                if (i.cancelled || i.target.destroyed || Time.time < i.due) continue;
                if (i.repeat > 0f) i.due += i.repeat; else i.cancelled = true;
                MethodInfo m = Engine.FindMethod(i.target.GetType(), i.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else Engine.Call(i.target, m, null);
            }
            invocations.RemoveAll(i => i.cancelled || i.target.destroyed);
        }

        internal static void ResetAll() { invocations.Clear(); }
    }
}
