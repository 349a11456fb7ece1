// Stand-in for Daikon Forge's dfProgressBar: keeps its value and maximum.
public class dfProgressBar : dfControl
{
	private float value = 0f;
	private float maxValue = 1f;

	public float Value
	{
		get { return value; }
		set { this.value = value; }
	}

	public float MaxValue
	{
		get { return maxValue; }
		set { maxValue = value; }
	}
}
