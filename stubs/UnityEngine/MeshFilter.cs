// Stand-in for Unity's MeshFilter: holds a mesh. As in Unity, reading `mesh` gives this filter its own copy of
// the shared mesh the first time (a new empty mesh when there is none).
namespace UnityEngine
{
    public class MeshFilter : Component
    {
        Mesh shared;
        bool ownsMesh;

        public Mesh sharedMesh
        {
            get { return shared; }
        }

        public Mesh mesh
        {
            get
            {
                if (!ownsMesh)
                {
                    shared = shared == null ? new Mesh() : shared.Copy();
                    ownsMesh = true;
                }
                return shared;
            }
            set { shared = value; ownsMesh = true; }
        }

        protected internal override void OnEngineCloned() { ownsMesh = false; }
    }
}
