/*
 * Holds an IsLoaded flag that MainManager polls before enabling its next entry.
 */
using UnityEngine;

public class MyLoader : MonoBehaviour {

	public bool IsLoaded = false;
}
