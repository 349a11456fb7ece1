using UnityEngine;
using System.Collections;

public class TakeScreenShot : MyLoader
{
	public static TakeScreenShot Instance;

	private bool takeHiResShot = false;
	
	private int width = 720;
	private int height = 1280;


	void Awake() {
		// Make myself as Instance's Global reference
		Instance = this;
	}



	/// <summary>
	/// The screen size replaces the default dimensions, so captures match the real resolution.
	/// </summary>
	void Start () {
		width = Screen.width;
		height = Screen.height;
		IsLoaded = true;
	}
	


	// Build the file name for a new screenshot
	public static string ScreenShotName ()
	{
		
		string strPath = PluginManager.Instance.getScreenShotDirectory();

		// Names have second resolution, so two shots in the same second overwrite one file.
		return string.Format("{0}/screen_{1}.png", 
		                      strPath,
		                      System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss"));
							  }

	
	public void TakeHiResShot() {
		takeHiResShot = true;
		StartCoroutine (MyScreenShot());
	}

	
	IEnumerator MyScreenShot()
	{
		if (takeHiResShot) {
			// Pixels can only be read once rendering of the frame is finished.
			yield return new WaitForEndOfFrame();
			
			// Create a texture the size of the screen, RGB24 format
			Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false );

			// Read screen contents into the texture
			tex.ReadPixels( new Rect(0, 0, width, height), 0, 0 );
			tex.Apply();
			
			// Encode texture into PNG
			byte[] bytes = tex.EncodeToPNG();
			// The texture is destroyed right after encoding because it is not released
			// automatically.
			Destroy( tex );

			string filename = ScreenShotName();
			System.IO.File.WriteAllBytes(filename, bytes);
			Debug.Log(string.Format("Took screenshot to: {0}", filename));

			// Share Screen Shot
			PluginManager.Instance.shareMyScreenShot(filename);


			takeHiResShot = false;
		}
	}

}
