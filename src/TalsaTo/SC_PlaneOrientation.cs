namespace TalsaTo {

	/// <summary>
	/// Plane of an SC_RectCollider. XZ_Norm_Up comes first and is the default: a flat area that
	/// follows the object's rotation. The other two stay axis-aligned.
	/// </summary>
	public enum SC_PlaneOrientation{
		XZ_Norm_Up,
		YZ_Norm_Right,
		XY_Norm_Fwd
	}
}
