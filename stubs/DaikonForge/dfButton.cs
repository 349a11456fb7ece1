// Stand-in for Daikon Forge's dfButton: keeps its caption text.
public class dfButton : dfControl
{
	private string text = "";

	public string Text
	{
		get { return text; }
		set { text = value; }
	}
}
