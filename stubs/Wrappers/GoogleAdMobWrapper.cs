// Stand-in for the project's AdMob bridge (not part of the sources): keeps which banner is meant to show; no ad is ever loaded or shown.
using UnityEngine;

public class GoogleAdMobWrapper : MonoBehaviour
{
	public static GoogleAdMobWrapper Instance;

	public bool TopBannerAdLoaded = false;
	public bool TopBannerVisible = false;
	public bool BottomBannerVisible = false;

	void Awake()
	{
		Instance = this;
	}

	public void ShowTopBannerAd()
	{
		Debug.Log("GoogleAdMobWrapper: ShowTopBannerAd");
		TopBannerVisible = true;
	}

	public void HideTopBannerAd()
	{
		Debug.Log("GoogleAdMobWrapper: HideTopBannerAd");
		TopBannerVisible = false;
	}

	public void ShowBottomBannerAd()
	{
		Debug.Log("GoogleAdMobWrapper: ShowBottomBannerAd");
		BottomBannerVisible = true;
	}

	public void HideBottomBannerAd()
	{
		Debug.Log("GoogleAdMobWrapper: HideBottomBannerAd");
		BottomBannerVisible = false;
	}

	public void ShowInterstitial()
	{
		Debug.Log("GoogleAdMobWrapper: ShowInterstitial - no ad loaded");
	}
}
