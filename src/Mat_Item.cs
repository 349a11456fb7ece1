/*
 * Merges several meshes into one skinned mesh on this object. The source meshes' vertices,
 * normals, UVs and triangles are joined end to end, and each source transform becomes one bone.
 * The result is drawn by an added SkinnedMeshRenderer using the material looked up by Mat_Index.
 */
using UnityEngine;

public class Mat_Item : MonoBehaviour {

	public int Mat_Index;
	public MeshFilter[] meshFilters;
	public Material material;

	// Use this for initialization
	void Start () {

	}
	
	void MergeMesh () {
		// Converts the child meshes into one Skinned Mesh

		material = GameAttributes.Instance.GetMaterial (Mat_Index);

		// An empty array means every MeshFilter under this object, itself included, is used as a
		// source.
		if ( meshFilters.Length == 0)
		{
			Component[] OurActualMesh = GetComponentsInChildren(typeof(MeshFilter));
			meshFilters = new MeshFilter[OurActualMesh.Length];
			
			int I = 0;
			foreach (Component cMesh in OurActualMesh)
			{
				meshFilters[I++] = (MeshFilter) cMesh;
			}
		}
		
		int vertexCount = 0;
		int normalCount = 0;
		int triangleCount = 0;
		int UvCount = 0;
		
		foreach (MeshFilter mf in meshFilters)
		{
			vertexCount += mf.mesh.vertices.Length;
			normalCount += mf.mesh.normals.Length;
			triangleCount += mf.mesh.triangles.Length;
			UvCount += mf.mesh.uv.Length;
		}
		
		Vector3[] vertices = new Vector3[vertexCount];
		Vector3[] normals = new Vector3[normalCount];
		Transform[] bones = new Transform[meshFilters.Length];
		Matrix4x4[] bindPoses = new Matrix4x4[meshFilters.Length];
		BoneWeight[] weights = new BoneWeight[vertexCount];
		int[] triangles = new int[triangleCount];
		Vector2[] uv = new Vector2[UvCount];
		
		int vIndex = 0;
		int nIndex = 0;
		int tIndex = 0;
		int uvIndex = 0;
		
		int boneIndex = 0;
		foreach (MeshFilter mf in meshFilters)
		{
			foreach (int i in mf.mesh.triangles)
			{
				// Indices are offset by the number of vertices already copied, which is why the
				// triangle loop must run before this mesh's vertices are added. For example, if
				// the first mesh has 24 vertices, the second mesh's index 0 becomes 24.
				triangles[tIndex++] = (i+vIndex);
			}

			bones[boneIndex] = mf.transform;
			bindPoses[boneIndex] = Matrix4x4.identity;
			
			foreach (Vector3 V3 in mf.mesh.vertices)
			{
				// Each vertex is bound fully to its own source mesh's bone. With an identity bind
				// pose the vertex stays in that mesh's local space and is placed by the bone's
				// transform, so moving a source object moves its part of the merged mesh.
				weights[vIndex].weight0 = 1;
				weights[vIndex].boneIndex0 = boneIndex;
				vertices[vIndex++] = V3;
			}
			foreach (Vector3 norm in mf.mesh.normals)
				normals[nIndex++] = norm;
			
			foreach (Vector2 Uvs in mf.mesh.uv)
				uv[uvIndex++] = Uvs;
			
			boneIndex++;
		    MeshRenderer meshRenderer = (MeshRenderer)(mf.gameObject.GetComponent(typeof(MeshRenderer)));
		    if (meshRenderer)
		    {
		        // Source renderers are hidden, not removed, since their transforms serve as the
		        // bones. This object's own renderer is removed: it may hold only one renderer.
		        meshRenderer.enabled = false;
		        if (meshRenderer.gameObject == gameObject)
		            DestroyImmediate(meshRenderer);
		    }
		}
		
		Mesh mesh = new Mesh();
		mesh.name = gameObject.name;
		mesh.vertices = vertices;
		mesh.normals = normals;
		mesh.boneWeights = weights;
		mesh.uv = uv;
		mesh.triangles = triangles;
		mesh.bindposes = bindPoses;
		
		SkinnedMeshRenderer smr = (gameObject.AddComponent(typeof(SkinnedMeshRenderer))) as SkinnedMeshRenderer;
		if (smr != null) {
			smr.sharedMesh = mesh;
			smr.bones = bones;
		}
		
		// This applies the material fetched at the start to the SkinnedMeshRenderer added above.
		if(renderer) {
			renderer.material = material;
		}
		
	}
	
}// eof
