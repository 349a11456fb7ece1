using UnityEngine;

[AddComponentMenu("Scripts/Utilities/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour {
	public Transform Target;
	public bool Smooth = true;
	public float Damping = 6.0f;

	/// <summary>
	/// Freezing rigidbody rotation stops physics from fighting the rotation set below.
	/// </summary>
	void Start () {
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}

	void LateUpdate () {
		if(Target) {
			if(Smooth) {
				// Look at and dampen the rotation
				Quaternion rotation = Quaternion.LookRotation(Target.position - transform.position);
				// Slerp toward the look rotation; a higher Damping turns faster. A target at the
				// same position yields a zero look vector.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * Damping);
			} else
				transform.LookAt(Target);
		}
	}
}
