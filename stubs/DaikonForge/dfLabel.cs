// Stand-in for Daikon Forge's dfLabel: keeps its text.
public class dfLabel : dfControl
{
	private string text = "";

	public string Text
	{
		get { return text; }
		set { text = value; }
	}
}
