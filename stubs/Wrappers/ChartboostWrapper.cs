// Stand-in for the project's Chartboost bridge (not part of the sources): no reward video is ever loaded or shown.
using UnityEngine;

public class ChartboostWrapper : MonoBehaviour
{
	public static ChartboostWrapper Instance;

	public bool isVideoRewardloaded = false;

	void Awake()
	{
		Instance = this;
	}

	public void showVideoReward()
	{
		Debug.Log("ChartboostWrapper: showVideoReward - no video loaded");
	}

	// True when a Chartboost view took the back key; no view is ever open here.
	public bool backPressHandled()
	{
		Debug.Log("ChartboostWrapper: backPressHandled false");
		return false;
	}
}
