// Stand-in for Unity's Physics: OverlapSphere against collider bounds, and the per-frame trigger enter/exit events.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Enabled colliders on active objects whose bounds come within radius of position.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var hits = new List<Collider>();
            foreach (Collider c in Engine.colliders)
                if (c.Usable && c.bounds.SqrDistance(position) <= radius * radius) hits.Add(c);
            return hits.ToArray();
        }

        // A CharacterController against every trigger on another object.
        internal static void Step()
        {
            var movers = new List<Collider>();
            var triggers = new List<Collider>();
            var boxes = new List<Bounds>();
            foreach (Collider c in Engine.colliders)
            {
                if (!c.Usable) continue;
                if (c is CharacterController) movers.Add(c);
                if (c.isTrigger) { triggers.Add(c); boxes.Add(c.bounds); }
            }
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider m in movers)
            {
                Bounds mb = m.bounds;
                for (int i = 0; i < triggers.Count; i++)
                {
                    Collider t = triggers[i];
                    if (t.gameObject == (object)m.gameObject || !mb.Intersects(boxes[i])) continue;
                    var key = m.instanceId < t.instanceId ? (m, t) : (t, m);
                    if (now.Add(key) && !touching.Contains(key)) Send("OnTriggerEnter", key.Item1, key.Item2);
                }
            }
            // Only enter and exit messages are sent, and a pair that stays overlapping gets no
            // OnTriggerStay, unlike Unity, which sends that message on each physics step.
            foreach (var key in touching)
                if (!now.Contains(key)) Send("OnTriggerExit", key.Item1, key.Item2);
            touching = now;
        }

        static void Send(string message, Collider a, Collider b)
        {
            if (!a.destroyed) a.gameObject.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
            if (!b.destroyed) b.gameObject.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
        }

        internal static void ResetAll() { touching.Clear(); }
    }
}
