/*
 * Initializes Vungle and tracks whether a rewarded video is cached. PluginManager reads
 * isVideoAdReady and calls Show_VideoAd. The flag turns true on the cached-ad event and false
 * after a completed view, which also re-initializes Vungle and opens the user dialog.
 */
using UnityEngine;

public class VungleWrapper : MonoBehaviour {

	private const string Vungle_Android_App_Key = "YOUR_VUNGLE_ANDROID_APP_ID";
	private const string Vungle_IOS_App_Key = "Test_iOS";

	public static VungleWrapper Instance;

	public bool isVideoAdReady = false;
	void Awake()
	{
		Instance = this;
	}
	void Start () 
	{
		Vungle.init(Vungle_Android_App_Key, Vungle_IOS_App_Key);
	}
	/// <summary>
	/// Handlers are added here and removed in OnDisable, so toggling the object never leaves
	/// duplicate subscriptions.
	/// </summary>
	void OnEnable()
	{
		Vungle.onCachedAdAvailableEvent+= onCachedAdAvailableVideo;
		Vungle.onAdViewedEvent += onAdViewedVideoComplete;
		Vungle.onAdEndedEvent+= OnAdVdieoEnded;
	}
	
	void OnDisable()
	{
		Vungle.onCachedAdAvailableEvent-= onCachedAdAvailableVideo;
		Vungle.onAdViewedEvent -= onAdViewedVideoComplete;
		Vungle.onAdEndedEvent -= OnAdVdieoEnded;
	}

	public void Show_VideoAd()
	{
		Vungle.playAd(true,"Test");
	}
	public void OnAdStartedVdieo()
	{
		Debug.Log("Video Started!");
	}
	
	public void OnAdVdieoEnded() 
	{
		Debug.Log("Video Ended!");
	}
	
	public void onCachedAdAvailableVideo() 
	{
		Debug.Log("An ad has been cached for viewing!");
		isVideoAdReady = true;
	}
	
	public void onAdViewedVideoComplete( double timeWatched, double totalVideoDuration ) 
	{ 	
		Debug.Log("An ad has been viewed successfully!" );
		// Cleared first, so the video is not offered again until the cached-ad event fires.
		isVideoAdReady = false;
		Vungle.init(Vungle_Android_App_Key, Vungle_IOS_App_Key);
		UserPopUp.Instance.Show_User_Dialog(true,1);
	}
}
