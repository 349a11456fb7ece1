// Stand-in for the project's AdMob bridge (not part of the sources): keeps which banner is meant to show; no ad is ever loaded or shown.
// Like the bridge, it reads the ads-free flag GameManager saves for it ("MC_0_AA") and then shows nothing.
using UnityEngine;

public class GoogleAdMobWrapper : MonoBehaviour
{
	public static GoogleAdMobWrapper Instance;

	public bool TopBannerAdLoaded = false;
	public bool TopBannerVisible = false;
	public bool BottomBannerVisible = false;

	const string KEY_ADS_FREE_RN = "MC_0_AA";

	void Awake()
	{
		Instance = this;
	}

	bool IsAdsFree()
	{
		if (PlayerPrefs.GetInt(KEY_ADS_FREE_RN, 0) == 0)
			return false;
		Debug.Log("GoogleAdMobWrapper: ads free, no ad shown");
		return true;
	}

	public void ShowTopBannerAd()
	{
		if (IsAdsFree())
			return;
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
		if (IsAdsFree())
			return;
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
		if (IsAdsFree())
			return;
		Debug.Log("GoogleAdMobWrapper: ShowInterstitial - no ad loaded");
	}
}
