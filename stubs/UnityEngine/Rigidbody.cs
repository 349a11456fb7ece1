// Stand-in for Unity's Rigidbody: data only (no simulation).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }
}
