/*
 * Copies mTargetToFollow's position each LateUpdate, leaving rotation as it is.
 */
using UnityEngine;

public class PlayerFollower : MonoBehaviour {

	public Transform mTargetToFollow;
	

	void Start () { 	}


	void LateUpdate()
	{
		transform.position = mTargetToFollow.position; 
	}
}
