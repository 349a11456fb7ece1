/*
 * Runs the splash screen. It activates each MyLoader in EnableList in order, waits until that
 * loader's IsLoaded is set, then moves on and advances the progress bar by one. A tip panel is
 * shown at the same time, moving to the next tip each run through a saved index. When every loader
 * is done, it waits two seconds, marks itself loaded, destroys the splash screen, and starts the
 * camera move and the player's start animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameLoader : MyLoader {
	
	private const string Key_Index = "Splash_Key_Index_Tip";

	public static GameLoader Instance;

	public GameObject SplashScreen;
	public dfProgressBar progressBar;
	public List<dfPanel> TipPanelList;

	public List<MyLoader> EnableList;
	protected int index;
	
	
	void Awake() {
		Instance = this;
	}


	// Use this for initialization
	void Start () 
	{
		Caching.CleanCache();
		progressBar.Value = 0;
		progressBar.MaxValue = EnableList.Count;
		StartCoroutine("ShowTips");
		StartCoroutine("LoadObject");
	}



	
	
	
	void OnDisable()
	{
		StopAllCoroutines();
	}
	
	
	IEnumerator ShowTips() {
		yield return new WaitForSeconds(1f);
		int tipIndex = PlayerPrefs.GetInt(Key_Index, 0);
		// A saved index past the end of TipPanelList wraps back to the first tip, so the tips
		// cycle in order.
		if(tipIndex > TipPanelList.Count - 1) {
			tipIndex = 0;	
		}

		PlayerPrefs.SetInt(Key_Index, tipIndex + 1);
		TipPanelList[tipIndex].Opacity = 1;
	}



	// Function to Load only necessary game objects to start the Game
	IEnumerator LoadObject () {


		if(index >= EnableList.Count) {

			Debug.Log("* *  GameLoader is Complete  * * ");
			yield return new WaitForSeconds(2f);


			// Global
			IsLoaded = true;
			SplashScreen.SetActive(false);

			Destroy(this.SplashScreen);

			MMCamera_Controller.Instance.MoveToPoint(MMCamera_Controller.TargetCamPoint.TowardsCentre);
			PlayerManager.Instance.PlayStartAnimation();


			StopAllCoroutines();
			yield break;
		}//eo if load complete
		

		if(!EnableList[index].gameObject.activeInHierarchy) {
			EnableList[index].gameObject.SetActive(true);
		}
		
		if(EnableList[index].IsLoaded) {
			index ++;
			progressBar.Value = index;
		}


		yield return new WaitForSeconds(0.5f);
		// Restarts itself by name instead of looping; OnDisable's StopAllCoroutines ends the load
		// chain.
		StartCoroutine("LoadObject");
	}

	
}// eof
