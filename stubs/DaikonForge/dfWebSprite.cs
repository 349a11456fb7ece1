// Stand-in for Daikon Forge's dfWebSprite: keeps the URL of its image; nothing is downloaded.
public class dfWebSprite : dfControl
{
	private string url = "";

	public string URL
	{
		get { return url; }
		set { url = value; }
	}
}
