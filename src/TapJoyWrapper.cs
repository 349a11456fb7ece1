/*
 * Connects to Tapjoy once at startup with a platform-specific app ID, secret key and option flags;
 * on platforms other than Android and iOS it only builds an empty flag dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class TapJoyWrapper : MonoBehaviour {

	private string ANDROID_TAP_JOY_APP_ID = "YOUR_ANDROID_TAPJOY_APP_ID";
	private string ANDROID_TAP_JOY_SECRET_KEY = "YOUR_ANDROID_TAPJOY_SECRET_KEY";


	private string IPHONE_TAP_JOY_APP_ID = "YOUR_IOS_TAPJOY_APP_ID";
	private string IPHONE_TAP_JOY_SECRET_KEY = "YOUR_IOS_TAPJOY_SECRET_KEY";

	private static string  ENABLE_LOGGING_IOS = "TJC_OPTION_ENABLE_LOGGING";
	private static string  ENABLE_LOGGING_ANDROID = "enable_logging";


	void Start () 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// Attaches the calling thread to the Java VM before the Android plugin call.
			AndroidJNI.AttachCurrentThread();
		}
		// Flag keys differ by platform, so the dictionary is filled only inside the matching
		// branch; logging is turned off on both.
		Dictionary<string,object> connectFlags = new Dictionary<string,object>();

		if( Application.platform == RuntimePlatform.Android )
		{
			connectFlags.Add(ENABLE_LOGGING_ANDROID, false);
			TapjoyPlugin.RequestTapjoyConnect( ANDROID_TAP_JOY_APP_ID, ANDROID_TAP_JOY_SECRET_KEY, connectFlags);
		}
		else if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			connectFlags.Add(ENABLE_LOGGING_IOS, false);
			connectFlags.Add("TJC_OPTION_COLLECT_MAC_ADDRESS", "1");
			TapjoyPlugin.RequestTapjoyConnect( IPHONE_TAP_JOY_APP_ID, IPHONE_TAP_JOY_SECRET_KEY, connectFlags);
		}
	}

}
