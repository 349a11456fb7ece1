using UnityEngine;

//Helper class with various functions commonly required.
//General helper functions.

public class Utils
{

    // Recursively look for a child transform with a specified name,
	// return it if it's found otherwise null
	public static Transform FindChildByName(Transform target, string withName) {
		// Depth-first search that includes target itself and returns the first match in child
		// order.
		if(target.name == withName) return target;

		for (int i = 0; i < target.childCount; ++i) {
			Transform result = FindChildByName(target.GetChild(i), withName);

			if(result != null) {
				return result;
			}
		}

		return null;
	}// eo FindChildByName


	// Recursively look for a child transform with a specified tag,
	// return it if it's found otherwise null
	public static Transform FindChildByTag(Transform target, string withTag) {
		if(target.tag == withTag) return target;
		
		for (int i = 0; i < target.childCount; ++i) {
			Transform result = FindChildByTag(target.GetChild(i), withTag);
			
			if(result != null) {
				return result;
			}
		}
		
		return null;
	}// eo FindChildByTag


	/// <summary>
	/// Starts at the parent, so the child itself is never matched; null if no ancestor has the tag.
	/// </summary>
	public static GameObject FindParentByTag(Transform child, string tagName) {
		
		Transform t = child.parent;
		
		while(t != null) {
			if(t.CompareTag(tagName))
				return t.gameObject;
			t = t.parent;
		}  
		return null;
	}    
}
