/*
 * Only holds a material index, mesh filters and a material; it has no methods.
 */
using UnityEngine;

public class MeshMerger : MonoBehaviour {
	
	public int m_Mat_Index;
	public MeshFilter[] meshFilters;
	public Material material;

}// eof
