// Stand-in for Unity's Collider: an axis-aligned world box (bounds) that may be a trigger.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;

        /// <summary>World-space box; the base collider is a point at the transform's position.</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        internal bool Usable { get { return !destroyed && gameObjectField.activeInHierarchy; } }
    }
}
