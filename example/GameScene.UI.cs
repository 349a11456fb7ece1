/*
 * Builds the whole UI tree in code under one root. BuildUI calls one builder per screen, and each
 * builder creates that screen's panels, labels, buttons and sprites. It then adds the screen's
 * controller and stores the created objects in that controller's fields. Managers passed in from
 * outside (GameManager, the two mission managers and the stands object) get references to the
 * pieces built for them, rather than being created here. The main menu is built last and left
 * inactive, so its Start waits until its object is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The UI: every controller with the panels, labels, sprites, buttons and named children it
/// looks up. A controller that switches a MainObject sits on its own object with the panel as a
/// child; Continue_Manager and MissionUI_Controller carry their dfPanel themselves.
/// </summary>
public static partial class GameScene
{
	/// <summary>
	/// Builds the panels under root (which MainManager activates before the main menu) and returns
	/// the main menu's object, a later EnableList entry: MainUI_Controller's Start needs the
	/// popups, the game-over screen and the pause panel started first.
	/// </summary>
	static GameObject BuildUI(Transform root, GameManager gameManager, Mgr_Missions missions,
		Mgr_DailyMissions dailyMissions, GameObject stands)
	{
		BuildInGame(root, gameManager);
		BuildGameOver(root);
		BuildUserPopUp(root);
		BuildQuitDialogs(root);
		BuildRestartChance(root);
		Add<Continue_Manager>(Panel("UI_ContinueFader", root).gameObject);
		BuildTutorials(root);
		BuildMissions(root, missions, dailyMissions);
		BuildShop(root);
		return BuildMainMenu(root, stands);
	}

	static GameObject BuildMainMenu(Transform root, GameObject stands)
	{
		// The false leaves the menu object inactive, so the MainUI_Controller added next gets no
		// Awake or Start yet; they run once the object is enabled, after the other screens have
		// started.
		GameObject ui = Make("UI_MainMenu", root, false);
		MainUI_Controller controller = Add<MainUI_Controller>(ui);
		controller.AllPlayerObject = stands;

		Transform panel = Panel("Panel_MainMenu", ui.transform).transform;
		controller.MainObject = panel.gameObject;

		Transform top = Panel("TopPanel", panel).transform;
		controller.TopPanel = top;
		// The string names a member of the controller ("TotalCoin", without the label's trailing
		// s). A string is not checked by the compiler, so renaming that member means changing this
		// text too.
		Bind(Label("Lbl_TotalCoins", top, "0"), controller, "TotalCoin");
		Bind(Label("Lbl_TotalStars", top, "0"), controller, "TotalStar");
		// The controller keeps the icon sprite's transform, not the button, and the icon starts on
		// "Icon_SoundON".
		controller.Icon_Sound = Sprite("Icon_Sound", Button("Btn_Sound", top).transform, "Icon_SoundON").transform;
		controller.FreeCoinsButton = Button("Btn_FreeCoins", top, "Free Coins");
		controller.WaitButton = Button("Btn_Wait", top, "");
		controller.Remove_Ads_Button = Button("Btn_RemoveAds", top, "Remove Ads").gameObject;

		Button("Btn_Play", panel, "Play");
		Button("Btn_Shop", panel, "Shop");
		Button("Btn_Missions", panel, "Missions");
		Button("Btn_LeaderBoard", panel, "Leaderboard");
		Button("Btn_Rate", panel, "Rate");
		Button("Btn_Share", panel, "Share");
		Button("Btn_Like", panel, "Like");

		controller.Player_Button_List = new List<PlayerBtn_Controller>();
		// Builds five unlock buttons, each named one higher than its index: i = 1 gives
		// "Btn_Unlock_Player_2" with PlayerIndex 1, and i = 5 gives "Btn_Unlock_Player_6" with
		// PlayerIndex 5. Index 0 gets no button, so entry k of Player_Button_List has PlayerIndex
		// k + 1.
		for (int i = 1; i < 6; i++)
		{
			PlayerBtn_Controller unlock = Add<PlayerBtn_Controller>(Button("Btn_Unlock_Player_" + (i + 1), panel, "Unlock").gameObject);
			unlock.PlayerIndex = i;
			controller.Player_Button_List.Add(unlock);
		}
		return ui;
	}

	/// <summary>
	/// The in-game container, the pause menu with the mission set, and the resume counter; all
	/// hidden until a run.
	/// </summary>
	static void BuildInGame(Transform root, GameManager gameManager)
	{
		Transform inGame = Panel("UI_InGame", root, false).transform;
		Bind(Label("Lbl_Score", inGame, "000000"), gameManager, "Score_String");
		Bind(Label("Lbl_Coins", inGame, "0"), gameManager, "Coins_Local");
		Bind(Label("Lbl_Stars", inGame, "0"), gameManager, "Stars_Local");
		Button("Btn_Pause", inGame, "Pause");
		Label("LBL_DailyCoinCounter", inGame, "");
		gameManager.Container_InGame = inGame.gameObject;

		// The pause menu and resume counter are siblings of UI_InGame under root, not its
		// children, so hiding the in-game container does not hide them.
		Transform pause = Panel("UI_PauseMenu", root, false).transform;
		Button("Btn_Resume", pause, "Resume");
		Button("Btn_Home", pause, "Home");
		// Three labels, MissionSet_0..2, the same count as the regular set on the missions screen.
		gameManager.MissionSetParent = LabelSet("MissionSet", pause, 3);
		gameManager.Container_PauseMenu = pause.gameObject;

		Transform resume = Panel("UI_ResumeCounter", root, false).transform;
		Label("Lbl_Counter", resume, "3");
		gameManager.Container_ResumeCounter = resume.gameObject;
	}

	static void BuildGameOver(Transform root)
	{
		GameObject ui = Make("UI_GameOver", root);
		GameOver_Controller controller = Add<GameOver_Controller>(ui);

		Transform panel = Panel("Panel_GameOver", ui.transform).transform;
		controller.MainObject = panel.gameObject;
		// These bound member names belong to GameOver_Controller, not to GameManager, even where
		// they match GameManager's, as Coins_Local does.
		controller.LabelTotalCoins = Bind(Label("Lbl_TotalCoins", panel, "0"), controller, "Coins_Total").transform;
		controller.LabelLocalScore = Bind(Label("Lbl_LocalScore", panel, "0"), controller, "Score_Local").transform;
		controller.LabelLocalCoins = Bind(Label("Lbl_LocalCoins", panel, "0"), controller, "Coins_Local").transform;
		controller.NewHighScore = Label("Lbl_NewHighScore", panel).transform;
		GameObject confetti = Make("Confetti", panel);
		Add<ParticleSystem>(confetti);
		controller.Confetti = confetti.transform;

		Transform promo = Panel("AppPromo", panel).transform;
		controller.AppPromo = promo;
		controller.Ad_Title = Label("Ad_Title", promo, "Promo").transform;
		controller.Ad_Desc = Label("Ad_Desc", promo, "").transform;
		controller.Ad_Icon = Add<dfWebSprite>(Make("Ad_Icon", promo)).transform;

		Button("Btn_Home", panel, "Home");
		Button("Btn_RunAgain", panel, "Run Again");
		Button("Btn_Share", panel, "Share");
		Button("Btn_Leaderboard", panel, "Leaderboard");

		// AdPanel carries its own controller, so its four buttons are fields of AdPanelController
		// rather than of GameOver_Controller.
		GameObject adPanel = Panel("AdPanel", panel).gameObject;
		AdPanelController ads = Add<AdPanelController>(adPanel);
		ads.PromoButton_1 = Button("Btn_Promo_1", adPanel.transform, "Promo").gameObject;
		ads.PromoButton_2 = Button("Btn_Promo_2", adPanel.transform, "Promo").gameObject;
		ads.PaidAppButton_3 = Button("Btn_PaidApp", adPanel.transform, "Paid App").gameObject;
		ads.VideoAdButton = Button("Btn_VideoAd", adPanel.transform, "Free Health Kits").gameObject;
	}

	/// <summary>
	/// Dialogs 0..7 as UserPopUp indexes them: 1 is the free-coin popup, 4 not enough coins, 6 the
	/// promo, 7 the notice shown while the game follows the player.
	/// </summary>
	static void BuildUserPopUp(Transform root)
	{
		GameObject ui = Make("UI_UserPopUp", root);
		UserPopUp popUp = Add<UserPopUp>(ui);
		string[] names = { "WatchVideo", "FreeCoins", "Rate", "Share", "NotEnoughCoins", "HealthKits", "Promo", "Notice" };
		popUp.UserDialog_List = new List<GameObject>();
		// Dialog i is named "Dialog_" + i + "_" + names[i], so index 4 becomes
		// "Dialog_4_NotEnoughCoins". The fixed indexes 1, 5 and 6 below depend on this order, so
		// reordering names attaches components to the wrong dialogs.
		for (int i = 0; i < names.Length; i++)
		{
			Transform dialog = Panel("Dialog_" + i + "_" + names[i], ui.transform).transform;
			Label("Lbl_Text", dialog, names[i]);
			popUp.UserDialog_List.Add(dialog.gameObject);
		}

		// FreeCoinPopUp sits on dialog 1 itself, which has two sub-panels: Panel_Buttons with four
		// choices, and Panel_Collect with the congratulation label and the collect button.
		Transform free = popUp.UserDialog_List[1].transform;
		FreeCoinPopUp freeCoins = Add<FreeCoinPopUp>(free.gameObject);
		freeCoins.PanelButton = Panel("Panel_Buttons", free).gameObject;
		freeCoins.Btn_1 = Button("Btn_1", freeCoins.PanelButton.transform, "?").gameObject;
		freeCoins.Btn_2 = Button("Btn_2", freeCoins.PanelButton.transform, "?").gameObject;
		freeCoins.Btn_3 = Button("Btn_3", freeCoins.PanelButton.transform, "?").gameObject;
		freeCoins.Btn_4 = Button("Btn_4", freeCoins.PanelButton.transform, "?").gameObject;
		// The four buttons sit one unit apart and are centred on the panel at x = -1.5, -0.5, 0.5
		// and 1.5.
		freeCoins.Btn_1.transform.localPosition = new Vector3(-1.5f, 0, 0);
		freeCoins.Btn_2.transform.localPosition = new Vector3(-0.5f, 0, 0);
		freeCoins.Btn_3.transform.localPosition = new Vector3(0.5f, 0, 0);
		freeCoins.Btn_4.transform.localPosition = new Vector3(1.5f, 0, 0);
		freeCoins.PanelCollect = Panel("Panel_Collect", free).gameObject;
		freeCoins.Congrats_Label = Label("Lbl_Congrats", freeCoins.PanelCollect.transform);
		Button("Btn_Collect", freeCoins.PanelCollect.transform, "Collect");

		Add<Reward_HealthKits>(Button("Btn_Reward", popUp.UserDialog_List[5].transform, "+2").gameObject);

		Transform promoDialog = popUp.UserDialog_List[6].transform;
		PromoController promo = Add<PromoController>(promoDialog.gameObject);
		promo.Ad_Title = Label("Ad_Title", promoDialog, "Promo").transform;
		promo.Ad_Desc = Label("Ad_Desc", promoDialog).transform;
		promo.Ad_Icon = Add<dfWebSprite>(Make("Ad_Icon", promoDialog)).transform;
	}

	/// <summary>
	/// The quit dialogs UI_QCD_0..3 that QCD_Controller finds by name, the coin store and the
	/// not-enough-coins popup.
	/// </summary>
	static void BuildQuitDialogs(Transform root)
	{
		GameObject qcd = Make("UI_QCD", root);
		Add<QCD_Controller>(qcd);
		// asks[i] goes into UI_QCD_i, so index 0 asks the plain quit question and indexes 1..3 add
		// the rate, share and like prompts. Every dialog has the same Lbl_Text, Btn_Yes and Btn_No
		// children; only the parent's name tells them apart.
		string[] asks = { "Quit?", "Rate us before you go?", "Share before you go?", "Like us before you go?" };
		for (int i = 0; i < asks.Length; i++)
		{
			Transform dialog = Panel("UI_QCD_" + i, qcd.transform).transform;
			Label("Lbl_Text", dialog, asks[i]);
			Button("Btn_Yes", dialog, "Yes");
			Button("Btn_No", dialog, "No");
		}

		GameObject buy = Make("UI_BuyCoins", root);
		Buy_Controller store = Add<Buy_Controller>(buy);
		Transform storePanel = Panel("Panel_BuyCoins", buy.transform).transform;
		store.MainObject = storePanel.gameObject;
		Label("Lbl_Desc", storePanel, "Online Store - Purchase Coins");
		store.button_FreeCoins = Button("Btn_FreeCoins", storePanel, "Free Coins");
		Button("Btn_Buy_1", storePanel, "10000");
		Button("Btn_Buy_2", storePanel, "35000");
		Button("Btn_Buy_3", storePanel, "75000");
		Button("Btn_Cancel", storePanel, "Cancel");

		GameObject noCoins = Make("UI_NoCoins", root);
		No_Coins_Controller few = Add<No_Coins_Controller>(noCoins);
		Transform fewPanel = Panel("Panel_NoCoins", noCoins.transform).transform;
		few.MainObject = fewPanel.gameObject;
		Label("Lbl_Desc", fewPanel, "Not enough coins");
		// Buy_Controller stores what Button returns, while No_Coins_Controller stores that
		// button's gameObject.
		few.button_FreeCoins = Button("Btn_FreeCoins", fewPanel, "Free Coins").gameObject;
		Button("Btn_Cancel", fewPanel, "Cancel");
	}

	static void BuildRestartChance(Transform root)
	{
		GameObject ui = Make("UI_RestartChance", root);
		RestartChance_Controller controller = Add<RestartChance_Controller>(ui);
		Transform panel = Panel("Panel_RestartChance", ui.transform).transform;
		controller.MainObject = panel.gameObject;
		controller.LabelTotalKey = Label("Lbl_TotalKeys", panel, "0").transform;
		controller.LabelReqKey = Label("Lbl_ReqKeys", panel, "1").transform;
		controller.TimeOutBar = Add<dfProgressBar>(Make("TimeOutBar", panel)).transform;
		Button("Btn_Continue", panel, "Continue");
	}

	/// <summary>
	/// The tutorial panel, and the swipe tips beside it: the tips show during the run, after the
	/// panel is hidden.
	/// </summary>
	static void BuildTutorials(Transform root)
	{
		GameObject ui = Make("UI_Tutorials", root);
		Tutorials_Controller controller = Add<Tutorials_Controller>(ui);
		Transform panel = Panel("Panel_Tutorials", ui.transform).transform;
		controller.MainObject = panel.gameObject;
		Button("Btn_Continue", panel, "Continue");
		Button("Btn_YouTube", panel, "Watch Video");

		// The swipe tips hang from UI_Tutorials, not from Panel_Tutorials, so hiding MainObject
		// leaves Panel_Swipe and its four direction panels as they are.
		Transform swipe = Panel("Panel_Swipe", ui.transform).transform;
		controller.Panel_Swipe_Parent = swipe.gameObject;
		controller.Panel_Swipe_Left = Panel("Panel_Swipe_Left", swipe).gameObject;
		controller.Panel_Swipe_Right = Panel("Panel_Swipe_Right", swipe).gameObject;
		controller.Panel_Swipe_Up = Panel("Panel_Swipe_Up", swipe).gameObject;
		controller.Panel_Swipe_Down = Panel("Panel_Swipe_Down", swipe).gameObject;
	}

	/// <summary>
	/// The missions screen with its regular and daily sets, and the two mission popups.
	/// </summary>
	static void BuildMissions(Transform root, Mgr_Missions missions, Mgr_DailyMissions dailyMissions)
	{
		GameObject ui = Panel("UI_Missions", root).gameObject;
		MissionUI_Controller controller = Add<MissionUI_Controller>(ui);
		controller.MissionSetParent = LabelSet("MissionSet", ui.transform, 3);
		controller.DailyMissionSetParent = LabelSet("DailyMissionSet", ui.transform, 2);
		Button("Btn_Back", ui.transform, "Back");

		// Both popups are children of root, not of UI_Missions, so hiding the missions screen does
		// not hide them. They go to the mission managers, not to MissionUI_Controller, and only
		// the regular popup's label is stored.
		Transform popUp = Panel("Popup_Mission", root).transform;
		missions.MissionPopUp = popUp.gameObject;
		missions.MissionPopUpText = Label("Lbl_Mission", popUp);

		Transform dailyPopUp = Panel("Popup_DailyMission", root).transform;
		Label("Lbl_Mission", dailyPopUp, "Daily Mission Completed");
		dailyMissions.DailyMissionPopUp = dailyPopUp.gameObject;
	}

	/// <summary>
	/// The shop with the power-up level beads Slot_01..05 that PowerUpLevel_Controller finds.
	/// </summary>
	static void BuildShop(Transform root)
	{
		GameObject ui = Make("UI_Shop", root);
		Shop_Controller shop = Add<Shop_Controller>(ui);
		Transform panel = Panel("Panel_Shop", ui.transform).transform;
		shop.MainObject = panel.gameObject;
		Button("Btn_Back", panel, "Back");
		Button("Btn_BuyCoins", panel, "Buy Coins");
		// There is one row per power-up, each holding Slot_01..Slot_05. "Slot_0" + slot gives two
		// digits only for slots 1..9, so a tenth slot would be named "Slot_010".
		string[] powerUps = { "Shield", "Turbo", "DoubleX" };
		for (int i = 0; i < powerUps.Length; i++)
		{
			GameObject level = Make("PowerUp_" + powerUps[i], panel);
			for (int slot = 1; slot <= 5; slot++)
				Sprite("Slot_0" + slot, level.transform, "Slot_LevelUp");
			// The controller is added after its five slots, so they already exist whenever it
			// first runs.
			Add<PowerUpLevel_Controller>(level);
		}
	}

	/// <summary>
	/// A parent whose children each carry a dfLabel, filled in order by the mission managers.
	/// </summary>
	static Transform LabelSet(string name, Transform parent, int count)
	{
		// For "MissionSet" with count 3, the children are MissionSet_0, MissionSet_1 and
		// MissionSet_2; a count of 0 returns an empty parent. Only the parent is returned, so the
		// labels are reached through its children.
		Transform set = Make(name, parent).transform;
		for (int i = 0; i < count; i++)
			Label(name + "_" + i, set);
		return set;
	}
}
