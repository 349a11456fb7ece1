// Stand-in for Unity's Coroutine: a running IEnumerator of a MonoBehaviour, and the scheduler that resumes it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        enum Wait { Frame, Seconds, EndOfFrame, Routine }

        internal static readonly List<Coroutine> running = new List<Coroutine>();

        internal MonoBehaviour owner;
        internal string method;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        readonly List<Coroutine> waiters = new List<Coroutine>();
        Wait wait;
        int waitFrame;
        float waitUntil;
        bool stepping;

        Coroutine() { }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null || Object.IsNull(owner)) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            running.Add(c);
            owner.routines.Add(c);
            c.Step();
            return c;
        }

        // Runs the routine to its next yield (nested IEnumerators run inside it).
        void Step()
        {
            if (stepping) return;
            stepping = true;
            try
            {
                while (!done)
                {
                    if (stack.Count == 0) { Finish(); return; }
                    IEnumerator top = stack.Peek();
                    bool more;
                    try { more = top.MoveNext(); }
                    catch (Exception e) { Engine.LogException(e); Stop(); return; }
                    if (done) return;
                    if (!more) { stack.Pop(); continue; }
                    // Any other yielded value resumes after one frame in this stub, whereas in
                    // Unity a WaitForFixedUpdate waits for the next physics step.
                    object y = top.Current;
                    waitFrame = Time.frameCount;
                    if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                    Coroutine other = y as Coroutine;
                    if (other != null)
                    {
                        if (other.done) continue;
                        wait = Wait.Routine;
                        other.waiters.Add(this);
                    }
                    else if (y is WaitForSeconds) { wait = Wait.Seconds; waitUntil = Time.time + ((WaitForSeconds)y).seconds; }
                    else if (y is WaitForEndOfFrame) wait = Wait.EndOfFrame;
                    else wait = Wait.Frame;
                    return;
                }
            }
            finally { stepping = false; }
        }

        void Finish()
        {
            done = true;
            owner.routines.Remove(this);
            foreach (Coroutine w in waiters.ToArray())
                if (!w.done && w.wait == Wait.Routine) w.Step();
        }

        internal void Stop()
        {
            done = true;
            owner.routines.Remove(this);
        }

        // After Update: routines waiting a frame or for seconds of scaled time.
        internal static void RunPass()
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done || Time.frameCount <= c.waitFrame) continue;
                if (c.wait == Wait.Frame || (c.wait == Wait.Seconds && Time.time >= c.waitUntil)) c.Step();
            }
            running.RemoveAll(c => c.done);
        }

        internal static void RunEndOfFrame()
        {
            foreach (Coroutine c in running.ToArray())
                if (!c.done && c.wait == Wait.EndOfFrame) c.Step();
            running.RemoveAll(c => c.done);
        }
    }
}
