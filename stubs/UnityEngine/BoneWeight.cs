// Stand-in for Unity's BoneWeight: up to four bone indices and weights of one vertex.
namespace UnityEngine
{
    public struct BoneWeight
    {
        public float weight0, weight1, weight2, weight3;
        public int boneIndex0, boneIndex1, boneIndex2, boneIndex3;
    }
}
