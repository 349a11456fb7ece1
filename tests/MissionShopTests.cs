/*
 * Xunit facts for missions, the daily coin mission, the shop with its coin store and power-up
 * levels, and the free-coin pop-up. Coins stands in for pickups by calling UpdateCoinCount once
 * per coin, then steps one frame so labels and pop-ups refresh. Results are read from PlayerPrefs
 * keys, log lines and UI labels. Purchases are credited only by calling the PluginManager success
 * or error callbacks directly.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Missions and the daily mission, the shop, and free coins.</summary>
public class MissionShopTests : SceneTest
{
	static MainUI_Controller Menu { get { return MainUI_Controller.Instance; } }

	static void Coins(int count)
	{
		for (int i = 0; i < count; i++)
			GameManager.Instance.UpdateCoinCount();
		Engine.Step();
	}

	[Fact]
	public void RunCountersCompleteMissionsAndTheScreensShowThem()
	{
		StartRun();
		Transform daily = GameManager.Instance.Container_InGame.transform.FindChild("LBL_DailyCoinCounter");
		Assert.True(daily.gameObject.activeSelf);
		Assert.Equal("Daily : 0/500", daily.GetComponent<dfLabel>().Text);

		// Forty-nine coins leave mission 0 open while the daily counter follows them. The fiftieth
		// coin completes "Collect 50 coins in a run", shows the pop-up and saves
		// KEY_MISSION_DONE_0 as 1.
		Coins(49);
		Assert.False(Mgr_Missions.Instance.MissionPopUp.activeSelf);
		Assert.Equal("Daily : 49/500", daily.GetComponent<dfLabel>().Text);
		Coins(1);
		Assert.True(Mgr_Missions.Instance.MissionPopUp.activeSelf);
		Assert.Equal("Collect 50 coins in a run - Completed", Mgr_Missions.Instance.MissionPopUpText.Text);
		Assert.Equal(1, PlayerPrefs.GetInt("KEY_MISSION_DONE_0"));

		// Pausing hides the mission pop-up and lists the three active missions with their
		// progress. For the score line only the prefix is checked, because the run's score keeps
		// growing.
		GameManager.Instance.PauseGame();
		Transform pause = GameManager.Instance.MissionSetParent;
		Assert.False(Mgr_Missions.Instance.MissionPopUp.activeSelf);
		Assert.Equal("Jump 10 times in a run  0/10", Text(pause, 0));
		Assert.StartsWith("Score 1000 in a run  ", Text(pause, 1));
		Assert.Equal("Roll 10 times in a run  0/10", Text(pause, 2));

		GameManager.Instance.GoHome();
		Menu.OnClick_MissionButton();
		MissionUI_Controller screen = MissionUI_Controller.Instance;
		Assert.True(screen.IsMissionMenuVisible);
		Assert.False(Menu.MainObject.activeSelf);
		Assert.Equal("Jump 10 times in a run  0/10", Text(screen.MissionSetParent, 0));
		// The mission screen repeats the in-run list and adds the daily mission, whose 50/500
		// counts the 50 coins taken in this run.
		Assert.Equal("Collect 500 coins today", Text(screen.DailyMissionSetParent, 0));
		Assert.Equal("50/500", Text(screen.DailyMissionSetParent, 1));
		screen.OnClick_BackButton();
		Assert.False(screen.IsMissionMenuVisible);
		Assert.True(Menu.MainObject.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void OnlyActiveMissionsCompleteAndCountsArePerRun()
	{
		StartRun();
		// Thirty coins in one run and 20 in the next leave mission 0 undone, so its count starts
		// over each run. The 180 that follow bring the second run to 200, which completes mission
		// 0 but not mission 6.
		Coins(30);
		Engine.Run(1);
		GameManager.Instance.PauseGame();
		GameManager.Instance.GoHome();
		Menu.OnClick_PlayButton();
		Engine.Step();
		Coins(20);
		Assert.Equal(0, PlayerPrefs.GetInt("KEY_MISSION_DONE_0"));

		// Mission 6 (200 coins) is not among the three active ones.
		Coins(180);
		Assert.Equal(1, PlayerPrefs.GetInt("KEY_MISSION_DONE_0"));
		Assert.Equal(0, PlayerPrefs.GetInt("KEY_MISSION_DONE_6"));
		AssertNoErrors();
	}

	[Fact]
	public void DailyMissionCompletesOnceAndStaysOffForTheSavedDay()
	{
		StartRun();
		Transform daily = GameManager.Instance.Container_InGame.transform.FindChild("LBL_DailyCoinCounter");
		// Reaching 500 completes the daily mission and saves KEY_DAILY_MISSION_DAY. The next run
		// in the same session then keeps the mission off and its counter hidden.
		Coins(500);
		Assert.Contains("Mgr_DailyMissions : Daily Mission Completed", Log.ToString());
		Assert.False(daily.gameObject.activeSelf);
		Assert.True(Mgr_DailyMissions.Instance.DailyMissionPopUp.activeSelf);
		Assert.False(Mgr_DailyMissions.Instance.isDailyMissionOn());
		Assert.True(PlayerPrefs.HasKey("KEY_DAILY_MISSION_DAY"));

		GameManager.Instance.PauseGame();
		GameManager.Instance.GoHome();
		Menu.OnClick_MissionButton();
		Assert.Equal("Completed, next mission in 00:00", Text(MissionUI_Controller.Instance.DailyMissionSetParent, 1));
		MissionUI_Controller.Instance.OnClick_BackButton();
		Menu.OnClick_PlayButton();
		Engine.Step();
		Assert.False(Mgr_DailyMissions.Instance.isDailyMissionOn());
		Assert.False(daily.gameObject.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void ShopOpensAndClosesAndBuyCoinsCreditsOnlyOnCallbacks()
	{
		LoadBehindLicence();
		Shop_Controller shop = Shop_Controller.Instance;
		Buy_Controller buy = Buy_Controller.Instance;
		dfPanel store = buy.MainObject.GetComponent<dfPanel>();
		dfLabel desc = buy.MainObject.transform.FindChild("Lbl_Desc").GetComponent<dfLabel>();
		Menu.OnClick_ShopButton();
		Assert.True(shop.IsShopVisible);
		Assert.False(Menu.MainObject.activeSelf);

		// The second argument picks the store's wording: true gives the not-enough-coins text.
		// Opening the store from the shop uses the plain title and dims the shop to 0.6 while it
		// is open.
		buy.ShowHide_Buy_Coins(true, true);
		Assert.Equal("Not enough coins, Buy some", desc.Text);
		buy.ShowHide_Buy_Coins(false, false);
		shop.OnClick_BuyCoins();
		Assert.True(buy.MainObject.activeSelf);
		Assert.Equal("Online Store - Purchase Coins", desc.Text);
		Assert.Equal(0.6f, shop.MainObject.GetComponent<dfPanel>().Opacity);

		GameManager.Instance.SetCoinCount(160000);
		// Buy_1 disables the store panel until the callback arrives. buy_1_success then adds 10000
		// (160000 to 170000), closes the store and restores the shop's opacity.
		buy.OnClick_Buy_1();
		Assert.False(store.IsEnabled);
		Assert.Equal(160000, GameManager.Instance.GetTotalCoins());
		PluginManager.Instance.buy_1_success();
		Assert.Equal(170000, GameManager.Instance.GetTotalCoins());
		Assert.False(buy.MainObject.activeSelf);
		Assert.Equal(1, shop.MainObject.GetComponent<dfPanel>().Opacity);

		buy.ShowHide_Buy_Coins(true, false);
		buy.OnClick_Buy_2();
		Assert.True(store.IsEnabled);
		// The two callbacks together add 110000 (170000 to 280000), even though only Buy_2 was
		// clicked.
		PluginManager.Instance.buy_2_success();
		PluginManager.Instance.buy_3_success();
		Assert.Equal(280000, GameManager.Instance.GetTotalCoins());

		buy.ShowHide_Buy_Coins(true, false);
		// A purchase error closes the store and credits nothing.
		PluginManager.Instance.error_on_purchase();
		Assert.False(buy.IsBuyCoinsVisible);
		Assert.Equal(280000, GameManager.Instance.GetTotalCoins());

		No_Coins_Controller few = No_Coins_Controller.Instance;
		few.ShowHide_No_Coins(true);
		Assert.True(few.MainObject.activeSelf);
		Assert.False(few.button_FreeCoins.activeSelf);
		few.OnClick_Cancel();
		Assert.False(few.IsNoCoinsVisible);

		shop.OnClick_BackButton();
		Assert.False(shop.IsShopVisible);
		Assert.True(Menu.MainObject.activeSelf);
		// Back on the menu, the total shows the 280000 credited while the shop was open.
		Assert.Equal(280000, Menu.TotalCoin);
		AssertNoErrors();
	}

	[Fact]
	public void PowerUpLevelFillsThatManyBeads()
	{
		LoadBehindLicence();
		Menu.OnClick_ShopButton();
		PowerUpLevel_Controller level = Shop_Controller.Instance.MainObject.GetComponentsInChildren<PowerUpLevel_Controller>()[0];
		// n goes to 6, one past the five beads: levels 0 to 5 fill the first n beads, and 6 leaves
		// every slot empty.
		for (int n = 0; n <= 6; n++)
		{
			level.SetPowerUpLevel(n);
			for (int bead = 1; bead <= 5; bead++)
				Assert.Equal(bead <= n && n <= 5 ? "Bead_LevelUp" : "Slot_LevelUp",
					level.transform.FindChild("Slot_0" + bead).GetComponent<dfSprite>().SpriteName);
		}
	}

	[Fact]
	public void FreeCoinsRollARewardThenWaitFifteenMinutes()
	{
		LoadBehindLicence();
		GameManager.Instance.SetCoinCount(100);
		Menu.ShowHide_MainUI(true);
		FreeCoinPopUp popUp = UserPopUp.Instance.UserDialog_List[1].GetComponent<FreeCoinPopUp>();
		Menu.OnClick_FreeCoinsButton();
		Assert.True(popUp.gameObject.activeSelf);
		Engine.Run(1.1f);
		Assert.Equal(1.5f, popUp.Btn_1.transform.localPosition.x);
		Assert.Equal(-1.5f, popUp.Btn_4.transform.localPosition.x);
		Assert.Equal(0.5f, popUp.Btn_2.transform.localPosition.x);

		popUp.OnClick_FreeCoinButton();
		Assert.True(popUp.PanelCollect.activeSelf);
		Assert.False(popUp.PanelButton.activeSelf);
		// The reward is read from the "Earned n" text and must be one of the listed amounts. The
		// balance takes it at once, while the menu total counts up to it over about three seconds.
		int reward = int.Parse(Regex.Match(popUp.Congrats_Label.Text, @"Earned (\d+)").Groups[1].Value);
		Assert.Contains(reward, new[] { 200, 250, 300, 350, 400, 450, 500, 600, 650, 750, 800, 850, 1000 });

		popUp.OnClick_CollectButton();
		Assert.False(popUp.gameObject.activeSelf);
		Assert.Equal(100 + reward, GameManager.Instance.GetTotalCoins());
		Assert.True(Menu.TotalCoin < 100 + reward);
		Engine.Run(3);
		Assert.Equal(100 + reward, Menu.TotalCoin);
		Assert.False(Menu.FreeCoinsButton.gameObject.activeSelf);
		Assert.True(Menu.WaitButton.gameObject.activeSelf);
		// Right after collecting, the wait label reads 14 or 15 minutes and some seconds.
		Assert.Matches(@"^1[45]:\d+$", Menu.WaitButton.Text);

		// Reopening the menu keeps the wait; it ends at the saved minute or when the hour changes.
		Menu.ShowHide_MainUI(false);
		Menu.ShowHide_MainUI(true);
		Assert.True(Menu.WaitButton.gameObject.activeSelf);
		// Key_Hr and Key_Min hold the saved time of the last collect. Each one is overwritten here
		// after a fresh collect, and the menu is shown again to see the wait end.
		PlayerPrefs.SetInt("Key_Hr", (DateTime.Now.Hour + 1) % 24);
		Menu.ShowHide_MainUI(true);
		Assert.True(Menu.FreeCoinsButton.gameObject.activeSelf);
		Assert.False(Menu.WaitButton.gameObject.activeSelf);

		popUp.OnClick_CollectButton();
		PlayerPrefs.SetInt("Key_Min", DateTime.Now.Minute);
		Menu.ShowHide_MainUI(true);
		Assert.True(Menu.FreeCoinsButton.gameObject.activeSelf);

		// Once the saved hour has passed, the countdown counts on from 60 and ends.
		popUp.OnClick_CollectButton();
		// (hour + 23) % 24 is the previous hour and wraps at midnight: hour 0 gives 23. The
		// countdown then ends within about two seconds without the menu being reopened.
		PlayerPrefs.SetInt("Key_Hr", (DateTime.Now.Hour + 23) % 24);
		Engine.Run(2.1f);
		Assert.True(Menu.FreeCoinsButton.gameObject.activeSelf);
		AssertNoErrors();
	}
}
