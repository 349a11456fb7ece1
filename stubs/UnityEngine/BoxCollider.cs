// Stand-in for Unity's BoxCollider: a box (center, size) at the transform, axis-aligned (rotation ignored).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
    }
}
