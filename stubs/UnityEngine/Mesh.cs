// Stand-in for Unity's Mesh: vertex data only (vertices, normals, uv, triangles, bone weights, bind poses);
// the array properties hand out copies, as in Unity (so stored arrays are never changed in place). CombineMeshes appends the meshes, placed by their matrices.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Mesh : Object
    {
        Vector3[] vertexData = new Vector3[0];
        Vector3[] normalData = new Vector3[0];
        Vector2[] uvData = new Vector2[0];
        int[] triangleData = new int[0];
        BoneWeight[] weightData = new BoneWeight[0];
        Matrix4x4[] bindposeData = new Matrix4x4[0];

        public Vector3[] vertices { get { return (Vector3[])vertexData.Clone(); } set { vertexData = (Vector3[])value.Clone(); } }
        public Vector3[] normals { get { return (Vector3[])normalData.Clone(); } set { normalData = (Vector3[])value.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])uvData.Clone(); } set { uvData = (Vector2[])value.Clone(); } }
        public int[] triangles { get { return (int[])triangleData.Clone(); } set { triangleData = (int[])value.Clone(); } }
        public BoneWeight[] boneWeights { get { return (BoneWeight[])weightData.Clone(); } set { weightData = (BoneWeight[])value.Clone(); } }
        public Matrix4x4[] bindposes { get { return (Matrix4x4[])bindposeData.Clone(); } set { bindposeData = (Matrix4x4[])value.Clone(); } }

        internal Mesh Copy()
        {
            Mesh m = new Mesh();
            m.name = name;
            m.vertexData = vertexData; m.normalData = normalData; m.uvData = uvData;
            m.triangleData = triangleData; m.weightData = weightData; m.bindposeData = bindposeData;
            return m;
        }

        /// <summary>
        /// mergeSubMeshes and any submesh index are ignored, so all triangles always go into one
        /// list; Unity, given false, keeps one submesh per combine entry.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            List<Vector3> v = new List<Vector3>(), n = new List<Vector3>();
            List<Vector2> t = new List<Vector2>();
            List<int> tri = new List<int>();
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null) continue;
                int offset = v.Count;
                foreach (Vector3 p in ci.mesh.vertexData) v.Add(useMatrices ? ci.transform.MultiplyPoint3x4(p) : p);
                foreach (Vector3 d in ci.mesh.normalData) n.Add(useMatrices ? ci.transform.MultiplyVector(d).normalized : d);
                t.AddRange(ci.mesh.uvData);
                foreach (int i in ci.mesh.triangleData) tri.Add(i + offset);
            }
            vertexData = v.ToArray();
            normalData = n.ToArray();
            uvData = t.ToArray();
            triangleData = tri.ToArray();
            weightData = new BoneWeight[0];
            bindposeData = new Matrix4x4[0];
        }
    }
}
