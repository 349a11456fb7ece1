// Stand-in for Unity's Touch: one finger on the screen; the host fills the fields and passes it to Input.SetTouches.
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public int tapCount;
        public TouchPhase phase;
    }
}
