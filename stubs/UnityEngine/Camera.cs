// Stand-in for Unity's Camera: a component; nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
