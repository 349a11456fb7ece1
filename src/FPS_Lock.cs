 /*
  * Every frame it turns vSync off and sets TargetFPS as the target frame rate, so later changes to
  * TargetFPS apply on the next frame.
  */
 using UnityEngine;
using System.Collections;

[AddComponentMenu("Scripts/Utilities/FPS Lock")]
public class FPS_Lock : MonoBehaviour {
	public int TargetFPS = 60;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(changeFramerate());
	}

	

	IEnumerator changeFramerate()
	{
		while (true)
		{
			QualitySettings.vSyncCount = 0;
			Application.targetFrameRate = TargetFPS;
			yield return null;
		}
	}
}
