// Stand-in for Unity's TextureFormat enum (Unity's values).
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3
    }
}
