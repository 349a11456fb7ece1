// Stand-in for Unity's Bounds: an axis-aligned box (min, max).
using System;

namespace UnityEngine
{
    public struct Bounds
    {
        /// <summary>
        /// Only min and max are exposed here; Unity's Bounds also has public center, extents and
        /// size properties.
        /// </summary>
        Vector3 c, e;

        public Bounds(Vector3 center, Vector3 size) { c = center; e = size * 0.5f; }

        public Vector3 min { get { return c - e; } }
        public Vector3 max { get { return c + e; } }

        public bool Intersects(Bounds b)
        {
            Vector3 lo = min, hi = max, blo = b.min, bhi = b.max;
            return lo.x <= bhi.x && hi.x >= blo.x && lo.y <= bhi.y && hi.y >= blo.y && lo.z <= bhi.z && hi.z >= blo.z;
        }
        public Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 lo = min, hi = max;
            return new Vector3(Math.Min(Math.Max(p.x, lo.x), hi.x), Math.Min(Math.Max(p.y, lo.y), hi.y), Math.Min(Math.Max(p.z, lo.z), hi.z));
        }
        public float SqrDistance(Vector3 p) { return (ClosestPoint(p) - p).sqrMagnitude; }

        public override string ToString() { return "Center: " + c + ", Extents: " + e; }
    }
}
