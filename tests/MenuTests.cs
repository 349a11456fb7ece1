/*
 * Xunit facts for the main menu: the coin and star totals, the sound toggle and its saved choice,
 * the service buttons, the remove-ads purchase, swiping between runner stands, unlocking a runner,
 * and the first and later plays. Facts that need a later launch go through SecondLaunch, which
 * keeps PlayerPrefs in a file so the second scene load reads what the first one saved. Swipe feeds
 * a one-finger touch to the scene by hand, frame by frame.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The main menu, the runners, and the first play.</summary>
public class MenuTests : SceneTest
{
	static MainUI_Controller Menu { get { return MainUI_Controller.Instance; } }

	/// <summary>Runs a first launch that keeps its PlayerPrefs in a file, then loads the scene again from it.</summary>
	void SecondLaunch(System.Action firstLaunch = null)
	{
		string prefs = Path.GetFullPath("menu-prefs.txt");
		File.Delete(prefs);
		GameScene.Load(prefs);
		LoadBehindLicence();
		if (firstLaunch != null)
			firstLaunch();
		// Six seconds on a first launch must not log ShowInterstitial;
		// LaterLaunchShowsTheFullScreenAdSixSecondsIn expects the opposite on the second launch.
		Engine.Run(6);
		Assert.DoesNotContain("ShowInterstitial", Log.ToString());
		// The scene is loaded again from the same file, so the caller's next LoadBehindLicence
		// runs as the second launch.
		GameScene.Load(prefs);
	}

	/// <summary>
	/// Began, Moved and Ended each get their own Engine.Step, so the scene sees them on separate
	/// frames, and the extra second lets the camera settle before callers compare its position. A
	/// negative dx moves the camera toward lower z, as the swipe facts show.
	/// </summary>
	static void Swipe(float dx)
	{
		Vector2 from = new Vector2(200, 300);
		Input.SetTouches(new Touch { fingerId = 1, position = from, phase = TouchPhase.Began });
		Engine.Step();
		Input.SetTouches(new Touch { fingerId = 1, position = from + new Vector2(dx, 0), phase = TouchPhase.Moved });
		Engine.Step();
		Input.SetTouches(new Touch { fingerId = 1, position = from + new Vector2(dx, 0), phase = TouchPhase.Ended });
		Engine.Step();
		Input.SetTouches();
		Engine.Run(1);
	}

	[Fact]
	public void MenuShowsTotalsTogglesSoundAndReachesTheServices()
	{
		LoadBehindLicence();
		GameManager.Instance.SetCoinCount(1234);
		GameManager.Instance.SetStarCount(56);
		// The totals are set before the menu is shown so that showing it reads them, and the
		// labels only change after one more frame, hence the Step before they are read.
		Menu.ShowHide_MainUI(true);
		Assert.True(Menu.MainObject.activeSelf);
		Assert.Equal(1234, Menu.TotalCoin);
		Assert.Equal(56, Menu.TotalStar);
		Engine.Step();
		Assert.Equal("1234", Label(Menu.TopPanel.gameObject, "Lbl_TotalCoins"));
		Assert.Equal("56", Label(Menu.TopPanel.gameObject, "Lbl_TotalStars"));
		Assert.True(Menu.FreeCoinsButton.gameObject.activeSelf);
		Assert.False(Menu.WaitButton.gameObject.activeSelf);

		AudioSource music = MusicManager.Instance.GetComponent<AudioSource>();
		dfSprite icon = Menu.Icon_Sound.GetComponent<dfSprite>();
		// Each click flips the setting: the first saves SoundDisabled as 1, swaps the icon and
		// mutes the music source, and the second undoes all three.
		Menu.OnClick_SoundButton();
		Assert.Equal(1, PlayerPrefs.GetInt("SoundDisabled"));
		Assert.Equal("Icon_SoundOFF", icon.SpriteName);
		Assert.True(SoundManager.Instance.SoundDisabled);
		Assert.Equal(0, music.volume);
		Menu.OnClick_SoundButton();
		Assert.Equal(0, PlayerPrefs.GetInt("SoundDisabled"));
		Assert.Equal("Icon_SoundON", icon.SpriteName);
		Assert.False(SoundManager.Instance.SoundDisabled);
		Assert.True(music.volume > 0);

		// Only the leaderboard reaches the Android client; with nobody signed in, its authenticate
		// line is the last one logged.
		Menu.OnClick_Rate_App();
		Menu.OnClick_ShareButton();
		Menu.OnClick_FB_Like_Us();
		Menu.OnClick_LeaderBoard();
		Assert.EndsWith("AndroidClient: Authenticate - nobody is signed in\n", Log.ToString());
		Engine.Step();
		AssertNoErrors();
	}

	[Fact]
	public void SoundChoiceIsKeptForTheNextLaunch()
	{
		// Sound is switched off during the first launch, and the second launch must come up muted
		// from the saved prefs.
		SecondLaunch(() => Menu.OnClick_SoundButton());
		LoadBehindLicence();
		Assert.Equal("Icon_SoundOFF", Menu.Icon_Sound.GetComponent<dfSprite>().SpriteName);
		Assert.True(SoundManager.Instance.SoundDisabled);
		Assert.Equal(0, MusicManager.Instance.GetComponent<AudioSource>().volume);
		AssertNoErrors();
	}

	[Fact]
	public void LaterLaunchShowsTheFullScreenAdSixSecondsIn()
	{
		SecondLaunch();
		LoadBehindLicence();
		Engine.Run(6);
		Assert.Contains("ShowInterstitial", Log.ToString());
		AssertNoErrors();
	}

	[Fact]
	public void RemoveAdsAsksTheStoreUnlessAdsAreAlreadyOffAndLastsForTheNextLaunch()
	{
		// Remove Ads credits nothing on the click itself; only the store callback
		// buy_ads_free_success sets the ads-free flag and hides the top banner.
		SecondLaunch(() =>
		{
			Menu.OnClick_Remove_Ads();
			Assert.Equal(0, GameManager.Instance.getAdsFree());
			Assert.DoesNotContain("Game is Ads Free", Log.ToString());
			PluginManager.Instance.buy_ads_free_success();
			Assert.Equal(1, GameManager.Instance.getAdsFree());
			Assert.False(GoogleAdMobWrapper.Instance.TopBannerVisible);
		});
		PlayerPrefs.SetInt("KEY_TUTORIALS_SHOWN", 1);
		LoadBehindLicence();
		Engine.Run(6);
		Assert.False(GoogleAdMobWrapper.Instance.TopBannerVisible);
		Assert.DoesNotContain("ShowInterstitial", Log.ToString());
		// With ads already off, the button logs that the game is ads free instead of going to the
		// store.
		Menu.OnClick_Remove_Ads();
		Assert.Contains("Game is Ads Free", Log.ToString());
		Menu.OnClick_PlayButton();
		Assert.False(GoogleAdMobWrapper.Instance.BottomBannerVisible);
		AssertNoErrors();
	}

	[Fact]
	public void SwipesBrowseTheStandsAndSelectOnlyUnlockedRunners()
	{
		LoadBehindLicence();
		Transform camera = MMCamera_Controller.Instance.transform;
		// While only runner 0 is unlocked, a left swipe still moves the camera to the next stand
		// but leaves the selection at 0. After runner 2 is unlocked, the next swipe selects it.
		Swipe(-100);
		Assert.Equal(new Vector3(6.0f, 1.8f, -58.69f), camera.position);
		Assert.Equal(0, PlayerManager.Instance.getSelectedIndex());

		PlayerManager.Instance.SetPlayerUnlocked(2);
		Swipe(-100);
		Assert.Equal(new Vector3(6.0f, 1.8f, -61.3f), camera.position);
		Assert.Equal(2, PlayerManager.Instance.getSelectedIndex());

		// Two right swipes return to the first stand at x 9, z -60. A third one leaves the camera
		// there, so browsing stops at the first stand.
		Swipe(100);
		Swipe(100);
		Assert.Equal(new Vector3(9.0f, 1.8f, -60.0f), camera.position);
		Assert.Equal(0, PlayerManager.Instance.getSelectedIndex());
		Swipe(100);
		Assert.Equal(new Vector3(9.0f, 1.8f, -60.0f), camera.position);
		AssertNoErrors();
	}

	[Fact]
	public void UnlockTakesThePriceAndTheUnlockedRunnerRuns()
	{
		LoadBehindLicence();
		GameManager.Instance.SetCoinCount(4999);
		Menu.ShowHide_MainUI(true);
		// With 4999 coins the unlock only opens dialog 4 and takes nothing.
		Menu.Onclick_Player_2_Unlock();
		Assert.True(UserPopUp.Instance.UserDialog_List[4].activeSelf);
		Assert.False(PlayerManager.Instance.IsPlayerUnlocked(1));
		Assert.Equal(4999, GameManager.Instance.GetTotalCoins());
		UserPopUp.Instance.OnClick_CancelDialog();

		// With 5100 coins the unlock takes 4500 and leaves 600. The menu total still settles at
		// 600 even though a free-coin count-up was frozen part-way.
		GameManager.Instance.SetCoinCount(5100);
		Menu.ShowHide_MainUI(true);
		Menu.FreezeFreeCoinsButton(500);	// a free-coin reward still counting up
		Menu.Onclick_Player_2_Unlock();
		Assert.Equal(600, GameManager.Instance.GetTotalCoins());
		Engine.Run(3);
		Assert.Equal(600, Menu.TotalCoin);
		Assert.True(PlayerManager.Instance.IsPlayerUnlocked(1));
		Assert.Equal(1, PlayerManager.Instance.getSelectedIndex());
		Assert.False(Menu.Player_Button_List[0].gameObject.activeSelf);

		// With TutorialShown at 1, the Play click starts the run itself, and only the selected
		// runner's model in PlayerSet is active.
		GameManager.Instance.TutorialShown = 1;
		Menu.OnClick_PlayButton();
		Engine.Run(1);
		Assert.True(GameManager.Instance.IsPlayerRunning);
		Assert.True(Player_Controller.Instance.PlayerSet[1].activeSelf);
		Assert.False(Player_Controller.Instance.PlayerSet[0].activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void FirstPlayShowsTheTutorialThenTheSwipeTipsInOrder()
	{
		LoadBehindLicence();
		Tutorials_Controller tutorial = Tutorials_Controller.Instance;
		Menu.OnClick_PlayButton();
		Assert.True(tutorial.MainObject.activeSelf);
		Assert.False(Menu.MainObject.activeSelf);
		Assert.False(GameManager.Instance.IsPlayerRunning);

		tutorial.OnClick_Continue_to_Play();
		Assert.False(tutorial.MainObject.activeSelf);
		Assert.True(GameManager.Instance.IsPlayerRunning);
		GameObject[] tips = { tutorial.Panel_Swipe_Left, tutorial.Panel_Swipe_Right, tutorial.Panel_Swipe_Up, tutorial.Panel_Swipe_Down };
		// After Continue, the swipe tips come one at a time, three seconds apart after a
		// half-second start. Each pass checks that only tip i shows, and after the fourth the tip
		// parent is hidden.
		Engine.Run(0.5f);
		for (int i = 0; i < tips.Length; i++)
		{
			Engine.Run(3);
			Assert.True(tutorial.Panel_Swipe_Parent.activeSelf);
			for (int j = 0; j < tips.Length; j++)
				Assert.Equal(i == j, tips[j].activeSelf);
		}
		Engine.Run(3);
		Assert.False(tutorial.Panel_Swipe_Parent.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void LaterLaunchPlaysAtOnce()
	{
		SecondLaunch();
		LoadBehindLicence();
		Menu.OnClick_PlayButton();
		Assert.False(Tutorials_Controller.Instance.MainObject.activeSelf);
		Assert.True(GameManager.Instance.IsPlayerRunning);
		AssertNoErrors();
	}
}
