// Stand-in for Unity's CharacterController: a capsule moved by Move that stands on the ground plane y = 0.
namespace UnityEngine
{
    [System.Flags]
    public enum CollisionFlags
    {
        None = 0,
        Below = 4
    }

    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float height = 2f;
        public float radius = 0.5f;
        bool grounded;

        public bool isGrounded { get { return grounded; } }

        /// <summary>Moves the transform; the capsule's bottom cannot go below y = 0 and is grounded there after a downward move.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Transform t = transform;
            Vector3 start = t.position, pos = start + motion;
            CollisionFlags flags = CollisionFlags.None;
            float bottom = pos.y + center.y - height * 0.5f;
            if (bottom < 0f) { pos.y -= bottom; bottom = 0f; flags = CollisionFlags.Below; }
            t.position = pos;
            grounded = motion.y <= 0f && bottom <= 1e-4f;
            if (grounded) flags = CollisionFlags.Below;
            return flags;
        }

        public override Bounds bounds
        {
            get { return new Bounds(transform.position + center, new Vector3(radius * 2f, height, radius * 2f)); }
        }
    }
}
