using UnityEngine;


public class MeshCombine : MonoBehaviour 
{
	//Let us put all our mesh filters in an array
	public MeshFilter[] meshFilters;

	//Our material which is currently just one
	public Material material;

	// Use this for initialization
	void Start () 
	{

	}
}
