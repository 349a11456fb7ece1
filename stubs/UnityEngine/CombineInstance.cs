// Stand-in for Unity's CombineInstance: a mesh and the matrix it is placed with for Mesh.CombineMeshes.
namespace UnityEngine
{
    public struct CombineInstance
    {
        public Mesh mesh;
        public Matrix4x4 transform;
    }
}
