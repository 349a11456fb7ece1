/*
 * Bridges game code to the Android activity and to the ad, store, social and leaderboard wrapper
 * singletons. On Android, Start fetches the current activity through UnityPlayer. Each native
 * helper checks that reference, and when it is null (any other platform or the editor) it does
 * nothing or returns a fixed fallback such as false, an empty string or "00:00". Purchase and ad
 * results arrive through public methods that forward to Buy_Controller, GameManager and
 * GoogleAdMobWrapper.
 */
using UnityEngine;
public class PluginManager : MonoBehaviour {
    /// <summary>
    /// Stays null unless Start ran on Android; the null checks below stand in for platform checks.
    /// </summary>
    AndroidJavaObject curActivity;
    #region
    public static PluginManager Instance;
    void Awake()
    {
        // Assigned in Awake so other scripts can already use it in their Start; if more than one
        // PluginManager exists, the last one to wake wins.
        Instance = this;
    }
#endregion
    public bool disableAdForTesting = false;
    void Start () {
        // Must run before the promo check below, since showAppPromo needs the activity reference.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        // The promo appears from the second launch on: with GameLaunches 1 nothing shows, with 2
        // it does. GameManager.Instance must already be set when this Start runs.
        if(GameManager.Instance.GameLaunches > 1)
        {
            showAppPromo();
        }
    }
    private void showAppPromo()
    {
        if (curActivity != null)
        {
            curActivity.Call("showAppPromo");
        }
    }

    public void PerformVibrate()
    {
        if (curActivity != null)
        {
            curActivity.Call("startVibrate", 100);
        }
    }

    public void OnClickLeaderBoard()
    {
        GooglePlayWrapper.Instance.openLeaderboard();
    }

    public void SubmitScoreToLeaderBoard(int score)
    {
        // Both bounds are exclusive: a score of 1 or 99999999 is dropped and 2 is sent. Zero and
        // negative scores never reach the leaderboard.
        if (score > 1 && score < 99999999)
        {
            GooglePlayWrapper.Instance.submitScore(score);
            // Achievement progress gets the same filtered score, so both calls share the range
            // check.
            GooglePlayWrapper.Instance.sumbitScoreForAchievements(score);
        }
    }

    ///////////Calling from Native Code
    
    public void buy_1_success()
    {
        // The three coin-purchase callbacks map one to one onto the Buy_Controller success
        // methods; keep the numbers aligned with buy_coins_1 to buy_coins_3 below.
        Buy_Controller.Instance.Purchase_Buy_Coins_1_Successfull();
    }

    public void buy_2_success()
    {
        Buy_Controller.Instance.Purchase_Buy_Coins_2_Successfull();
    }

    public void buy_3_success()
    {
        Buy_Controller.Instance.Purchase_Buy_Coins_3_Successfull();
    }

    public void buy_ads_free_success()
    {
        // Stores the ads-free flag first, then hides both banners so any banner already on screen
        // goes away without waiting for a reload.
        GameManager.Instance.setAdsFree(1);
        HideTopBannerAd();
        HideBottomBannerAd();
    }

    public void error_on_purchase()
    {
        Buy_Controller.Instance.Purchase_Buy_Coins_Error();
    }

    public void FacebookAppActivation()
    {
        FBWrapper.Instance.ActivateApp();
    }

    public void CallFBShare()
    {
        FBWrapper.Instance.CallFBFeed();
    }

    public void ShowFullScreenAd()
    {
        GoogleAdMobWrapper.Instance.ShowInterstitial();
    }

    public bool isTopBannerAdLoaded()
    {
        return GoogleAdMobWrapper.Instance.TopBannerAdLoaded;
    }

    public void ShowTopBannerAd()
    {
        // Hiding the bottom banner first keeps at most one banner showing when banners are
        // switched through this class; showBottomBannerAd mirrors this.
        GoogleAdMobWrapper.Instance.HideBottomBannerAd();
        GoogleAdMobWrapper.Instance.ShowTopBannerAd();
    }

    public void showBottomBannerAd()
    {
        GoogleAdMobWrapper.Instance.HideTopBannerAd();
        GoogleAdMobWrapper.Instance.ShowBottomBannerAd();
    }


    public bool isVideoReady_ForFreeCoins()
    {
        // Free-coin rewards come from VungleWrapper and health-kit rewards from ChartboostWrapper,
        // so the two readiness checks are independent.
        if (VungleWrapper.Instance.isVideoAdReady)
        {
            return true;
        }
        return false;
    }


    public bool isVideoReady_ForFreeHealthKits()
    {
        if (ChartboostWrapper.Instance.isVideoRewardloaded)
        {
            return true;
        }
        return false;
    }

    public void ShowRewardVideo_ForFreeCoins()
    {
        VungleWrapper.Instance.Show_VideoAd();
    }

    public void ShowRewardVideo_ForFreeHealthKit()
    {
        ChartboostWrapper.Instance.showVideoReward();
    }

    public void HideBottomBannerAd()
    {
        GoogleAdMobWrapper.Instance.HideBottomBannerAd();
    }

    public void HideTopBannerAd()
    {
        GoogleAdMobWrapper.Instance.HideTopBannerAd();
    }
    public void buy_coins_1()
    {
        // Off Android the request is silently dropped, so no success or error callback follows
        // from here.
        if (curActivity != null)
        {
            curActivity.Call("buy_coins_1");
        }
    }
    public void buy_coins_2()
    {
        if (curActivity != null)
        {
            curActivity.Call("buy_coins_2");
        }
    }
    public void buy_coins_3()
    {
        if (curActivity != null)
        {
            curActivity.Call("buy_coins_3");
        }
    }
    public void buy_ads_free()
    {
        if (curActivity != null)
        {
            curActivity.Call("buy_ads_free");
        }
    }
    /// <summary>
    /// Falls back to false off Android; low_ram_memory sets the low-memory flag separately.
    /// </summary>
    public bool isLowRam()
    {
        if (curActivity != null)
        {
            return curActivity.Call<bool>("isLowRam");
        }
        else
        {
            return false;
        }
    }

    public void RateApp()
    {
        if (curActivity != null)
        {
            curActivity.Call("openRateApp");
        }
    }
    
    public void shareGame()
    {
        if (curActivity != null)
        {
            curActivity.Call("shareGame");
        }
    }

    public void shareGameOnFB()
    {
        if (curActivity != null)
        {
            curActivity.Call("shareGameOnFB");
        }
    }

    public void shareMyScoreOnFB(int myScore)
    {
        if (curActivity != null)
        {
            curActivity.Call("shareMyScoreOnFB", myScore);
        }
    }

    public void shareMyScreenShot(string filePath)
    {
        if (curActivity != null)
        {
            curActivity.Call("shareMyScreenShot", filePath);
        }
    }

    /// <summary>
    /// Returns an empty string when there is no activity, so callers that build a screenshot path
    /// must handle a missing directory.
    /// </summary>
    public string getScreenShotDirectory()
    {
        if (curActivity != null)
        {
            return curActivity.Call<string>("getScreenShotDirectory");
        }
        else
        {
            return string.Empty;
        }
    }

    public void openFacebookLikePage()
    {
        if (curActivity != null)
        {
            curActivity.Call("openFacebookLikePage");
        }
    }

    public bool isNetwrokAvailable()
    {
        if (curActivity != null)
        {
            return curActivity.Call<bool>("isNetworkAvailable");
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// These date helpers pass strings straight to native code. Off Android, today's date is empty
    /// and both comparisons return false, so a stored date never counts as equal or later.
    /// </summary>
    public string getTodaysDateStr()
    {
        if (curActivity != null)
        {
            return curActivity.Call<string>("getTodaysDateStr");
        }
        else
        {
            return string.Empty;
        }
    }

    public bool isDateEquals(string lastDateStr)
    {
        if (curActivity != null)
        {
            return curActivity.Call<bool>("isDateEquals", lastDateStr);
        }
        else
        {
            return false;
        }
    }

    public bool isDateAfter(string lastDateStr)
    {
        if (curActivity != null)
        {
            return curActivity.Call<bool>("isDateAfter", lastDateStr);
        }
        else
        {
            return false;
        }
    }

    public string remainingTimeForNextMission()
    {
        if (curActivity != null)
        {
            return curActivity.Call<string>("remainingTimeForNextMission");
        }
        else
        {
            // Fallback countdown text when no activity is present.
            return "00:00";
        }
    }

    public void reportGameLauchedOnNextDay()
    {
        if (curActivity != null)
        {
            curActivity.Call("reportGameLauchedOnNextDay");
        }
    }

    public bool isTabletScreen()
    {
        if (curActivity != null)
        {
            return curActivity.Call<bool>("isTabletScreen");
        }
        else
        {
            return false;
        }
    }

    public void openYoutubeTutorialVideo()
    {
        if (curActivity != null)
        {
            curActivity.Call("openYoutubeTutorialVideo");
        }
    }

    public void showPromoAd()
    {
        if (curActivity != null)
        {
            curActivity.Call("showPromoAd");
        }
    }

    public void showPromoWithUpdatingCount()
    {
        if (curActivity != null)
        {
            curActivity.Call("showPromoWithUpdatingCount");
        }
    }

    /// <summary>
    /// Off Android the promo getters return empty strings, so promo UI built from them gets no
    /// title, description or URLs.
    /// </summary>
    public string getPromoTitle()
    {
        if (curActivity != null)
        {
            return curActivity.Call<string>("getPromoTitle");
        }
        else
        {
            return string.Empty;
        }
    }

    public string getPromoDesc()
    {
        if (curActivity != null)
        {
            return curActivity.Call<string>("getPromoDesc");
        }
        else
        {
            return string.Empty;
        }
    }

    public string getPromoIconUrl()
    {
        if (curActivity != null)
        {
            return curActivity.Call<string>("getPromoIconUrl");
        }
        else
        {
            return string.Empty;
        }
    }

    public string getPromoClickUrl()
    {
        if (curActivity != null)
        {
            return curActivity.Call<string>("getPromoClickUrl");
        }
        else
        {
            return string.Empty;
        }
    }

    public void openUrl(string url)
    {
        if (curActivity != null)
        {
            curActivity.Call("openUrl", url);
        }
    }

    public void low_ram_memory()
    {
        Debug.Log("PluginManager: Low Memory");
        // Only sets the static flag to true; nothing in this class clears it.
        Player_Controller.IsLowMemory = true;
    }
}
