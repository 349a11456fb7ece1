using System.Globalization;
using UnityEngine;

/// <summary>
/// The host's part: loads the scene and runs the player loop for SECONDS of game time
/// (default 20), stopping early at Application.Quit. PlayerPrefs persist in PlayerPrefs.txt
/// of the working directory, so a second run is a second launch.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		float seconds = 20f;
		if (args.Length > 0)
			seconds = float.Parse(args[0], CultureInfo.InvariantCulture);

		GameScene.Load("PlayerPrefs.txt");
		Engine.Run(seconds);
	}
}
