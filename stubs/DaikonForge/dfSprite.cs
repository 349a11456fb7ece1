// Stand-in for Daikon Forge's dfSprite: keeps the name of the atlas sprite it shows.
public class dfSprite : dfControl
{
	private string spriteName = "";

	public string SpriteName
	{
		get { return spriteName; }
		set { spriteName = value; }
	}
}
