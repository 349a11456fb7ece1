// Stand-in for Unity's BoneWeight: the first bone index and weight of one vertex.
namespace UnityEngine
{
    public struct BoneWeight
    {
        public float weight0;
        public int boneIndex0;
    }
}
