namespace TalsaTo {

	/// <summary>
	/// Outline colours for the SC colliders' gizmos. White comes first, so an unset field draws
	/// white, as BrateVo's fallback does.
	/// </summary>
	public enum SC_ColorList{
		White,
		Blue,
		Cyan,
		Magenta,
		Red,
		Yellow,
		Green,
		Black
	}
}
