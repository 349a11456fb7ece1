using UnityEngine; // Include Unity API
using System.Collections; // Include C# Functions


/// <summary>
/// Speed is in degrees per second; the final branch handles z_Axis and any other value.
/// </summary>
public class RotateOnAxis : MonoBehaviour { // Our script must be in a class

	///////// Enum defination variables
	public enum RotateAxis {X_Axis, Y_Axis, z_Axis}

	public RotateAxis Axis;
	public float RotationSpeed = 50f;

	void LateUpdate()
	{

		if (Axis == RotateAxis.X_Axis) {
			// Rotate in X Axis
			transform.Rotate(Vector3.right, Time.deltaTime * RotationSpeed);
		} else if ( Axis == RotateAxis.Y_Axis ) {
			// Rotate in Y Axis
			transform.Rotate(Vector3.up, Time.deltaTime * RotationSpeed);
		} else {
			// rotations in Z Axis
			transform.Rotate(Vector3.forward, Time.deltaTime * RotationSpeed);
        }
	}

}
