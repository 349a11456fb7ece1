/*
 * Handles a timed fast-run boost. Clicking the button hides FastPanel, sets FastRunActive and
 * resets the ObstacleManager. Half a second later it doubles Time.timeScale for 20 seconds, then
 * restores normal speed and clears the flag.
 */
using UnityEngine;
using System.Collections;

public class FastRun : MonoBehaviour 
{
	
	public static FastRun	Instance;
	
	public	GameObject	FastPanel;
	
	void Awake ()
	{
		Instance = this;
	}
	
	void OnEnable ()
	{
		FastPanel.SetActive (false);		
	}
	
	IEnumerator DisableFastButton ()
	{
		yield return new WaitForSeconds (6.0f);
		FastPanel.SetActive (false);
	}
	
	
	public void OnClickFastRunButton ()
	{
		FastPanel.SetActive (false);
		Player_Controller.Instance.FastRunActive = true;
		ObstacleManager.Instance.Reset_SO();
		StartCoroutine ("WaitForPlayerFastRun");
	}
	
	
	IEnumerator WaitForPlayerFastRun ()
	{
		yield return new WaitForSeconds (0.5f);
		Time.timeScale = 2.0f;
		// WaitForSeconds counts scaled time. At a timeScale of 2, these 20 seconds pass in about
		// 10 real seconds.
		yield return new WaitForSeconds (20.0f);
		Debug.Log ("Fast Run Break");
		Player_Controller.Instance.FastRunActive = false;
		Time.timeScale = 1.0f;
	}
	
}
