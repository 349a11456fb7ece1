// Stand-in for Unity's SkinnedMeshRenderer: a Renderer holding a mesh and its bone transforms.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
        public Transform[] bones = new Transform[0];
    }
}
