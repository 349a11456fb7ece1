// Stand-in for Unity's Rigidbody: data only (no simulation); a collider with one takes part in trigger events.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }
}
