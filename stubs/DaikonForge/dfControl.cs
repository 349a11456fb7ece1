// Stand-in for Daikon Forge's dfControl: the state every UI control shares (visible, enabled, opacity); nothing is drawn.
using UnityEngine;

public abstract class dfControl : MonoBehaviour
{
	private bool isVisible = true;
	private bool isEnabled = true;
	private float opacity = 1f;

	public bool IsVisible
	{
		get { return isVisible; }
		set { isVisible = value; }
	}

	public bool IsEnabled
	{
		get { return isEnabled; }
		set { isEnabled = value; }
	}

	public float Opacity
	{
		get { return opacity; }
		set { opacity = Mathf.Clamp01(value); }
	}
}
