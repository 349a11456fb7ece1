// Stand-in for Unity's YieldInstruction: base of the values a coroutine yields to wait for something.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
