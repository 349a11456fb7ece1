using UnityEngine;

[AddComponentMenu ("Scripts/Player Scripts/Calculate Angle")]
public class CalculateAngle : MonoBehaviour 
{
	/// <summary>
	/// Gives the elevation in degrees from point from to point to using only x and y. Equal x values divide by
	/// zero, and Atan of an infinite ratio comes out as ±90.
	/// </summary>
	public static float GetAngle( Vector3 from, Vector3 to)
	{
		Vector3 v = Vector3.zero;
		v.x = to.x; //set x of target.
		v.y = from.y; // set y of origin
		float h = to.y - v.y;
		float w = v.x - from.x;
		float ratio = h / w;
		// last, return the angle
		return RadToDegree(Mathf.Atan( ratio ));		
	}
	
	public static	float	RadToDegree(float radians)
	{
		// Works in radians. For example, pi/4 gives 45.
		return	radians * 180.0f / 3.14159265f;
	}

}
