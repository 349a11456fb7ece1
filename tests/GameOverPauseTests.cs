/*
 * Drives whole runs through the shared test helpers and checks the game-over screen, the pause
 * menu and the return home by their containers, saved PlayerPrefs, Time.timeScale and log text.
 * Time passes only through Engine.Run and Engine.Step, so each wait below is in simulated seconds
 * and decides which assertion holds. One test records the shared log's length first, so that it
 * searches only the text written after that point.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The game-over screen and its buttons; pause, resume and home.</summary>
public class GameOverPauseTests : RunnerTest
{
	GameOver_Controller Over { get { return GameOver_Controller.Instance; } }

	/// <summary>Crashes and lets the restart chance time out.</summary>
	void CrashAndStartOver()
	{
		Crash();
		// The wait must outlast the restart chance; if the screen has not appeared after these 4.7
		// simulated seconds, the assertion below fails.
		Engine.Run(4.7f);
		Assert.True(Over.isGameOverScreenVisible());
	}

	[Fact]
	public void GameOverSavesTotalsTalliesAndSavesTheHighScoreOnlyWhenBeaten()
	{
		StartRun(true);
		for (int i = 0; i < 3; i++)
		{
			Pick("Coin");
			Pick("Star");
		}
		Assert.Equal("3", Label(GameManager.Instance.Container_InGame, "Lbl_Coins"));
		Assert.Equal("3", Label(GameManager.Instance.Container_InGame, "Lbl_Stars"));
		Crash();
		// Taken right after Crash from the live Score_Local plus a fixed 432, that is (3 + 5 * 3)
		// * 24; both the saved Score_Max and GetMaxScore must equal it.
		int score = GameManager.Instance.Score_Local + (3 + 5 * 3) * 24;
		Engine.Run(4.7f);
		Assert.True(Over.isGameOverScreenVisible());
		Assert.Equal(3, PlayerPrefs.GetInt("Coins_Total"));
		Assert.Equal(3, PlayerPrefs.GetInt("Stars_Total"));
		Assert.Equal(score, PlayerPrefs.GetInt("Score_Max"));
		Assert.Equal(3, GameManager.Instance.GetTotalCoins());
		Assert.Equal(3, GameManager.Instance.GetTotalStars());
		Assert.Equal(score, GameManager.Instance.GetMaxScore());
		Assert.Contains("GooglePlayWrapper : Not Signed In, Score Not Submitted", Log.ToString());
		// The totals are already saved, but the screen's own tally still reads 0; the next 1.5
		// seconds lets it count up to 3.
		Assert.Equal(0, Over.Coins_Local);

		Engine.Run(1.5f);
		Assert.Equal(3, Over.Coins_Local);
		Assert.Equal(3, Over.Stars_Local);
		Assert.Equal(3, Over.Coins_Total);
		Assert.Equal("3", Label(Over.MainObject, "Lbl_TotalCoins"));
		Assert.Equal("3", Label(Over.MainObject, "Lbl_LocalCoins"));
		Assert.Equal(Over.Score_Local.ToString(), Label(Over.MainObject, "Lbl_LocalScore"));
		Assert.Equal("New High Score", Over.NewHighScore.GetComponent<dfLabel>().Text);
		Assert.True(Over.Confetti.gameObject.activeSelf);

		Over.OnClick_StartRun_Again();
		Engine.Run(1);
		Assert.False(Over.isGameOverScreenVisible());
		Assert.True(GameManager.Instance.Container_InGame.activeSelf);
		Assert.True(Player.PlayerAlive());
		// The second run picks nothing up, so Score_Max must keep the first run's value, and the
		// label shows that stored score with the confetti off.
		CrashAndStartOver();
		Engine.Run(1);
		Assert.Equal(score, PlayerPrefs.GetInt("Score_Max"));
		Assert.Equal(" HighScore : " + score + " ", Over.NewHighScore.GetComponent<dfLabel>().Text);
		Assert.False(Over.Confetti.gameObject.activeSelf);
		Assert.DoesNotContain("User Hacked", Log.ToString());
		AssertNoErrors();
	}

	[Fact]
	public void GameOverButtonsShareAScreenshotReachThePluginsAndGoHome()
	{
		StartRun(true);
		CrashAndStartOver();
		Over.OnClick_ShareScore();
		Assert.True(Over.AppPromo.gameObject.activeSelf);
		Assert.False(GoogleAdMobWrapper.Instance.TopBannerVisible);
		Engine.Step();
		// The file path is taken from the log line and must name a non-empty file, which is then
		// deleted.
		Match shot = Regex.Match(Log.ToString(), @"Took screenshot to: (/screen_\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d\.png)");
		Assert.True(shot.Success);
		Assert.True(new FileInfo(shot.Groups[1].Value).Length > 0);
		File.Delete(shot.Groups[1].Value);
		Engine.Run(2.1f);
		Assert.False(Over.AppPromo.gameObject.activeSelf);

		int mark = Log.ToString().Length;
		Over.OnClick_PromoAd_1();
		Over.OnClick_PromoAd_2();
		Over.OnClick_PromoAd_PaidApp();
		Over.OnClickVideoAd_For_HealthKit();
		Over.OnClick_Leaderboard();
		string log = Log.ToString().Substring(mark);
		Assert.Contains("ChartboostWrapper: showVideoReward", log);

		Over.OnClick_GoHome();
		Assert.False(Over.isGameOverScreenVisible());
		Assert.True(MainUI_Controller.Instance.MainObject.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void PauseFreezesTheRunAndResumeCountsDownOnRealTime()
	{
		StartRun(true);
		GameManager game = GameManager.Instance;
		game.PauseGame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.Container_PauseMenu.activeSelf);
		Assert.False(game.Container_InGame.activeSelf);
		foreach (dfLabel mission in game.MissionSetParent.GetComponentsInChildren<dfLabel>())
			Assert.Matches(@"\d+/\d+$", mission.Text);
		float z = Player.transform.position.z;
		int score = game.Score_Local;
		// With timeScale 0, Time.Advance turns every step into a deltaTime of 0, so a second of
		// frames must leave z and the score exactly as sampled.
		Engine.Run(1);
		Assert.Equal(z, Player.transform.position.z);
		Assert.Equal(score, game.Score_Local);

		game.ResumeGame();
		Assert.False(game.Container_PauseMenu.activeSelf);
		Assert.True(game.Container_ResumeCounter.activeSelf);
		Assert.Equal(3, game.ResumeTimerTicks);
		// The counter advances on unscaled time while timeScale stays 0: it reads 2 after 0.8 s
		// and 1 after 1.55 s, and by 2.35 s the game has resumed with timeScale 1.
		Engine.Run(0.8f);
		Assert.Equal(2, game.ResumeTimerTicks);
		Engine.Run(0.75f);
		Assert.Equal(1, game.ResumeTimerTicks);
		Assert.Equal(0, Time.timeScale);
		Engine.Run(0.8f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.IsGamePaused);
		Assert.False(game.Container_ResumeCounter.activeSelf);
		Assert.True(game.Container_InGame.activeSelf);
		Engine.Run(0.5f);
		Assert.True(Player.transform.position.z > z + 5);
		AssertNoErrors();
	}

	[Fact]
	public void AppPauseStopsARunningGameAndHomeResetsEveryManager()
	{
		StartRun(true);
		GameManager game = GameManager.Instance;
		Pick("Coin");
		Pick("Power_Set");
		game.gameObject.SendMessage("OnApplicationPause", true, SendMessageOptions.RequireReceiver);
		Assert.True(game.IsGamePaused);
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.Container_PauseMenu.activeSelf);

		game.GoHome();
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.IsGamePaused || game.IsPlayerRunning || Player.PlayerAlive());
		Assert.False(game.Container_PauseMenu.activeSelf);
		Assert.True(MainUI_Controller.Instance.MainObject.activeSelf);
		Assert.True(game.MainMenuCamera.gameObject.activeSelf);
		Assert.False(game.PlayerCamera.gameObject.activeSelf);
		// Vector3 defines no Equals of its own, so this compares x, y and z exactly, with no
		// tolerance.
		Assert.Equal(new Vector3(0, 3, -28.5f), Player.transform.position);
		Assert.Equal(0, game.Coins_Local + game.Score_Local);
		PowerUp_Manager power = PowerUp_Manager.Instance;
		Assert.False(power.ShieldActive || power.TurboActive || power.DoubleXActive);
		Assert.Contains("ObstacleManager : Reset", Log.ToString());

		// With no run in progress after going home, the same pause message must leave the game
		// unpaused and the pause menu hidden.
		game.gameObject.SendMessage("OnApplicationPause", true, SendMessageOptions.RequireReceiver);
		Assert.False(game.IsGamePaused);
		Assert.False(game.Container_PauseMenu.activeSelf);
		AssertNoErrors();
	}
}
