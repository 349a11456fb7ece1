using UnityEngine;


[AddComponentMenu("Scripts/Utilities/Smooth Follow")]

public class SmoothFollow : MonoBehaviour {

	public bool Follow;
	public Transform target;
	public float LookAtOffHeight;
	
	public float DistanceToTarget = 10.0f;
	public float SourceHeight = 5.0f;
	public float SourceHeightDamping = 2.0f;

	public float RotationDamping = 3.0f;
 
	
	/// <summary>
	/// Follow false leaves position alone but still aims at the target offset by LookAtOffHeight.
	/// </summary>
	void LateUpdate () {
		
		// Early out if we don't have a target
		if (!target) return;
		
		if (Follow == true) {
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedSourceHeight = target.position.y + SourceHeight;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentSourceHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, RotationDamping * Time.deltaTime);
			// Damping times deltaTime is the lerp fraction per frame, e.g. 2 at 60 fps moves about
			// 3 percent of the gap.
			currentSourceHeight = Mathf.Lerp(currentSourceHeight, wantedSourceHeight, SourceHeightDamping * Time.deltaTime);

			
			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			// Only yaw is used for placement, so the camera sits DistanceToTarget behind the
			// target's heading on the ground plane.
			transform.position -= currentRotation * Vector3.forward * DistanceToTarget; 
			
			// Set the height of the camera
			var tmpPos = transform.position;
			tmpPos.y = currentSourceHeight;
			transform.position = tmpPos;

		} 
		
		// Always look at the target
		Vector3 WPosition = target.position;
		WPosition.y += LookAtOffHeight;
		transform.LookAt (WPosition);
	}
}
