// Stand-in for the Vungle video-ad plug-in: no ad network is reached, so no ad is ever cached or shown and the events never fire.
using System;
using UnityEngine;

#pragma warning disable 0067
public static class Vungle
{
	public static event Action onCachedAdAvailableEvent;
	public static event Action<double, double> onAdViewedEvent;
	public static event Action onAdEndedEvent;

	public static void init(string androidAppId, string iosAppId)
	{
		Debug.Log("Vungle: init " + androidAppId + " / " + iosAppId);
	}

	public static void playAd(bool incentivized, string user)
	{
		Debug.Log("Vungle: playAd - no ad available");
	}
}
#pragma warning restore 0067
