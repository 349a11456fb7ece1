using UnityEngine;
using Xunit;

/// <summary>
/// The quit dialog on Escape, saved totals with their encoded copies and the
/// health-kit reward, ads and promos, and the callbacks the native side invokes.
/// </summary>
public class ServicesTests : SceneTest
{
	static GameObject Quit(int index)
	{
		return QCD_Controller.Instance.transform.FindChild("UI_QCD_" + index).gameObject;
	}

	static void Escape()
	{
		Press(KeyCode.Escape);
	}

	[Fact]
	public void EscapeClosesDialogsFirstThenOpensTheQuitDialogOrGoesBack()
	{
		LoadBehindLicence();
		QCD_Controller quit = QCD_Controller.Instance;
		Escape();
		Assert.True(quit.IsQCDVisible);
		Assert.True(Quit(0).activeSelf);
		Escape();
		Assert.False(quit.IsQCDVisible);
		Assert.False(Quit(0).activeSelf);

		// A user dialog (too few coins to unlock) closes before the quit dialog is considered.
		MainUI_Controller.Instance.Onclick_Player_2_Unlock();
		GameObject noCoins = UserPopUp.Instance.UserDialog_List[4];
		Assert.True(noCoins.activeSelf);
		Escape();
		Assert.False(noCoins.activeSelf);
		Assert.False(quit.IsQCDVisible);

		// Off the menu the ad plugin is asked first, then the shop goes back to the menu...
		MainUI_Controller.Instance.OnClick_ShopButton();
		Assert.True(Shop_Controller.Instance.IsShopVisible);
		Escape();
		Assert.Contains("ChartboostWrapper: backPressHandled false", Log.ToString());
		Assert.False(Shop_Controller.Instance.IsShopVisible);
		Assert.True(MainUI_Controller.Instance.IsMainMenu);
		Assert.False(quit.IsQCDVisible);

		// ...and game over goes home.
		GameOver_Controller.Instance.OnClick_StartRun_Again();
		Engine.Run(1);
		GameManager.Instance.StartOverReset();
		Escape();
		Assert.False(GameOver_Controller.Instance.isGameOverVisible);
		Assert.True(MainUI_Controller.Instance.MainObject.activeSelf);
		Assert.False(quit.IsQCDVisible);

		// No counts cancels: the sixth one moves on to the next dialog; yes quits.
		for (int i = 0; i < 6; i++)
		{
			Escape();
			Assert.True(quit.IsQCDVisible);
			quit.OnClick_No();
			Assert.False(quit.IsQCDVisible);
		}
		Assert.Equal(1, PlayerPrefs.GetInt("KEY_QCD_POPUP_INDEX"));
		Assert.Equal(0, PlayerPrefs.GetInt("KEY_POPUP_CANCEL_COUNT"));
		Assert.False(Application.QuitRequested);
		Escape();
		Assert.True(Quit(0).activeSelf);	// the first launch does not rotate
		quit.OnClick_Yes();
		Assert.True(Application.QuitRequested);
		AssertNoErrors();
	}

	[Fact]
	public void QuitDialogRotatesOnLaterLaunchesUntilRatedAndShared()
	{
		PlayerPrefs.SetInt("KEY_GAME_LAUNCHES", 1);
		PlayerPrefs.SetInt("KEY_QCD_POPUP_INDEX", 4);
		LoadBehindLicence();
		QCD_Controller quit = QCD_Controller.Instance;

		// A stored index past the last dialog wraps to the first.
		Escape();
		Assert.True(Quit(0).activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("KEY_QCD_POPUP_INDEX"));

		quit.OnClick_RateGame();
		Escape();
		Escape();
		Assert.True(Quit(1).activeSelf);
		Assert.False(Quit(0).activeSelf);

		quit.OnClick_ShareGame();
		Escape();
		Escape();
		Assert.True(Quit(0).activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("KEY_QCD_POPUP_INDEX"));
		AssertNoErrors();
	}

	[Fact]
	public void TotalsKeepEncodedCopiesATamperedTotalResetsToOneAndHealthKitsAddTwoKeys()
	{
		// Totals saved before the encoded copies existed are encoded on the first start.
		PlayerPrefs.SetInt("Coins_Total", 300);
		PlayerPrefs.SetInt("Stars_Total", 7);
		LoadBehindLicence();
		Assert.Equal(300, MainUI_Controller.Instance.TotalCoin);
		Assert.Equal(7, GameManager.Instance.GetTotalStars());
		Assert.Equal(1, GameManager.Instance.GetTotalKeys());

		Reward_HealthKits reward = UserPopUp.Instance.UserDialog_List[5].transform.FindChild("Btn_Reward").GetComponent<Reward_HealthKits>();
		reward.OnClick_RewardButton();
		reward.OnClick_RewardButton();
		Assert.Equal(5, GameManager.Instance.GetTotalKeys());
		Assert.Equal(5, PlayerPrefs.GetInt("Keys_Total"));

		UserPopUp.Instance.OnClick_CollectFreeCoins();
		Assert.Equal(800, GameManager.Instance.GetTotalCoins());
		Assert.DoesNotContain("User Hacked", Log.ToString());

		PlayerPrefs.SetInt("Coins_Total", 99999);
		MainUI_Controller.Instance.ShowHide_MainUI(true);
		Assert.Equal(1, MainUI_Controller.Instance.TotalCoin);
		Assert.Equal(1, PlayerPrefs.GetInt("Coins_Total"));
		Assert.Contains("User Hacked Coins", Log.ToString());
		// The reset is saved with its encoded copy, so it reads back without another reset.
		int resets = Log.ToString().Split("User Hacked").Length;
		Assert.Equal(1, GameManager.Instance.GetTotalCoins());
		Assert.Equal(resets, Log.ToString().Split("User Hacked").Length);
		Assert.Equal(5, GameManager.Instance.GetTotalKeys());
		AssertNoErrors();
	}

	[Fact]
	public void BannersShowOneAtATimeAdsAreAskedAndTheAdPanelRotates()
	{
		LoadBehindLicence();
		GoogleAdMobWrapper ads = GoogleAdMobWrapper.Instance;
		Assert.True(ads.TopBannerVisible);
		Assert.False(ads.BottomBannerVisible);
		Assert.Equal(0.8125f, MainUI_Controller.Instance.TopPanel.localPosition.y);

		GameOver_Controller over = GameOver_Controller.Instance;
		AdPanelController panel = over.MainObject.transform.FindChild("AdPanel").GetComponent<AdPanelController>();
		GameObject[] buttons = { panel.PromoButton_1, panel.PromoButton_2, panel.PaidAppButton_3 };
		int first = PlayerPrefs.GetInt("Key_Index_AdPanel") % 3;
		// Each run shows the bottom banner; each game over the top one, asks for the interstitial
		// and shows the next ad-panel button.
		for (int i = 0; i < 4; i++)
		{
			over.OnClick_StartRun_Again();
			Assert.True(ads.BottomBannerVisible);
			Assert.False(ads.TopBannerVisible);
			Engine.Run(0.5f);
			int interstitials = Log.ToString().Split("ShowInterstitial").Length;
			GameManager.Instance.StartOverReset();
			Assert.True(ads.TopBannerVisible);
			Assert.False(ads.BottomBannerVisible);
			Assert.Equal(interstitials + 1, Log.ToString().Split("ShowInterstitial").Length);
			int shown = (first + i) % 3;
			for (int b = 0; b < 3; b++)
				Assert.Equal(b == shown, buttons[b].activeSelf);
			Assert.False(panel.VideoAdButton.activeSelf);
			Assert.Equal(shown + 1, PlayerPrefs.GetInt("Key_Index_AdPanel"));
		}

		// A loaded health-kit video takes the panel without moving the rotation on.
		int saved = PlayerPrefs.GetInt("Key_Index_AdPanel");
		ChartboostWrapper.Instance.isVideoRewardloaded = true;
		over.OnClick_StartRun_Again();
		Engine.Run(0.5f);
		GameManager.Instance.StartOverReset();
		Assert.True(panel.VideoAdButton.activeSelf);
		Assert.False(buttons[saved % 3].activeSelf);
		Assert.Equal(saved, PlayerPrefs.GetInt("Key_Index_AdPanel"));
		Engine.Run(1);
		AssertNoErrors();
	}

	[Fact]
	public void PromosKeepTheirBuiltInContentWithoutAPromoTitle()
	{
		LoadBehindLicence();
		UserPopUp.Instance.Show_User_Dialog(true, 6);
		PromoController promo = UserPopUp.Instance.UserDialog_List[6].GetComponent<PromoController>();
		Assert.Equal("Promo", promo.Ad_Title.GetComponent<dfLabel>().Text);
		Assert.Equal("", promo.Ad_Icon.GetComponent<dfWebSprite>().URL ?? "");
		promo.OnClick_Install();

		// Closing the promo asks for the full-screen ad.
		int interstitials = Log.ToString().Split("ShowInterstitial").Length;
		UserPopUp.Instance.OnClick_Cancel_PromoAd();
		Assert.False(UserPopUp.Instance.UserDialog_List[6].activeSelf);
		Assert.Equal(interstitials + 1, Log.ToString().Split("ShowInterstitial").Length);

		GameOver_Controller over = GameOver_Controller.Instance;
		MainUI_Controller.Instance.ShowHide_MainUI(false);
		over.InitiateGameOver();
		Assert.False(over.ShowingPromoAd);
		Assert.Equal("Promo", over.Ad_Title.GetComponent<dfLabel>().Text);
		over.OnClick_PromoAd_1();
		Engine.Run(1);
		AssertNoErrors();
	}

	[Fact]
	public void NativeCallbacksFlagLowRamAndReachFacebook()
	{
		LoadBehindLicence();
		PluginManager plugin = PluginManager.Instance;
		Player_Controller.IsLowMemory = false;
		plugin.low_ram_memory();
		Assert.True(Player_Controller.IsLowMemory);
		Assert.Contains("PluginManager: Low Memory", Log.ToString());
		plugin.FacebookAppActivation();
		Assert.Contains("FBWrapper: ActivateApp", Log.ToString());
		plugin.CallFBShare();
		Assert.Contains("FBWrapper: CallFBFeed", Log.ToString());
		AssertNoErrors();
	}
}
