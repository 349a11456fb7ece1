/*
 * Shows a full-screen panel when the player continues with a shield, then fades it out over about
 * one second. ContinueByShield clears obstacles ahead, cancels the chase, resets power-ups and
 * turns the panel on. Update then lowers ScreenOpacity by deltaTime each frame until it reaches
 * 0.05, and then hides the panel, which also makes Update return early.
 */
using UnityEngine;

public class Continue_Manager : MonoBehaviour {

	public static Continue_Manager Instance;

	private float ScreenOpacity = 1.0F;
	private bool FadeScreen;

	private bool isContinueDialogShown;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		ShowHide_ContinueFader (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!isContinueDialogShown) {
						return;
				}

		if (FadeScreen && ScreenOpacity > 0.05F) {
			ScreenOpacity -= Time.deltaTime;
			this.GetComponent<dfPanel> ().Opacity = ScreenOpacity;
			
		} 
		else 
		{
			FadeScreen = false;
			ShowHide_ContinueFader(false);
		}
	}

	public void ContinueByShield()
	{
		Player_Controller.Instance.ClearObstaclesInFront (50f);
		ScreenOpacity = 1.0F;
		FadeScreen = true;
		ShowHide_ContinueFader (true);
		Player_Controller.Instance.CancelChase ();
		PowerUp_Manager.Instance.Reset_SO();
	}

	void ShowHide_ContinueFader(bool Show)
	{
		isContinueDialogShown = Show;
		this.gameObject.GetComponent<dfPanel> ().IsEnabled = Show;
		this.gameObject.GetComponent<dfPanel> ().IsVisible = Show;
	}
}
