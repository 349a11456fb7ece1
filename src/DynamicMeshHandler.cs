using UnityEngine;

// This script should be attached to an empty game object
// That will have all the meshes as part of its child
//

[ExecuteInEditMode]
public class DynamicMeshHandler : MonoBehaviour {

	public DynamicMeshHandler () {}
	
	void OnEnable () {
		
	}


	/// <summary>
	/// Combines every child MeshFilter of this component, not of obj, into a new mesh on obj.
	/// </summary>
	void combineMeshes (GameObject obj) {

		Vector3 position;
		
		// save position
		position = obj.transform.position;
		// temporarily move game object to possitiion (0,0,0)
		// for correct combining
		obj.transform.position = Vector3.zero;
		// Moving obj to the origin first makes the world matrices below relative to it, so the
		// merged mesh lands correctly once the position is restored.
		MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter> ();
		CombineInstance[] combine = new CombineInstance[meshFilters.Length];

		for (int index = 0; index < meshFilters.Length; index++) {
			combine[index].mesh = meshFilters[index].sharedMesh;
			combine[index].transform = meshFilters[index].transform.localToWorldMatrix;
			meshFilters[index].gameObject.SetActive(false);
		}

		// AddComponent returns null if a MeshFilter already exists, which is why the lookup below
		// uses GetComponent.
		obj.AddComponent<MeshFilter>();
		 
		// magic begins here
		obj.transform.GetComponent<MeshFilter> ().mesh = new Mesh ();
		obj.transform.GetComponent<MeshFilter> ().mesh.CombineMeshes(combine, true, true);

		// return the position to the game object
		obj.transform.position = position;

	}// eo combineMeshes


}// eof
