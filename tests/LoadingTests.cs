/*
 * Xunit facts that drive the scene's loader through SceneTest's engine and check the progress bar,
 * the tip panels and the saved tip index, the completion log lines, and what stands behind the
 * licence notice. The last fact keeps PlayerPrefs in a file across two scene loads, so the launch
 * counters and the shown tip can advance.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The loader chain from the start, and the licence notice it ends at.</summary>
public class LoadingTests : SceneTest
{
	[Fact]
	public void LoaderChainFillsTheBarShowsATipAndRemovesTheSplash()
	{
		GameLoader loader = GameLoader.Instance;
		dfProgressBar bar = loader.progressBar;
		// Two seconds in, the first tip is fully shown while the bar is still short of full, so
		// loading is caught part-way.
		Engine.Run(2);
		Assert.Equal(1, loader.TipPanelList[0].Opacity);
		Assert.True(bar.Value < bar.MaxValue);

		LoadGame();
		string log = Log.ToString();
		Assert.Contains("* *  MainManager Complete  * *", log);
		Assert.Contains("* *  GameLoader is Complete  * *", log);
		Assert.Equal(bar.MaxValue, bar.Value);
		Assert.False(loader.SplashScreen);
		Assert.Equal(1, PlayerPrefs.GetInt("Splash_Key_Index_Tip"));
		AssertNoErrors();
	}

	[Fact]
	public void LicenceCheckHoldsOffAndroidAndLaunchesAreCounted()
	{
		LoadGame();
		Assert.True(GameManager.Instance.GameFollowingPlayer);
		Assert.False(MainUI_Controller.Instance.MainObject.activeSelf);
		Assert.True(UserPopUp.Instance.UserDialog_List[7].activeSelf);
		Assert.True(GameManager.Instance.Container_PauseMenu.activeSelf);
		Assert.True(GameOver_Controller.Instance.isGameOverScreenVisible());
		Assert.Equal(1, GameManager.Instance.GameLaunches);
		Assert.Equal(1, PlayerPrefs.GetInt("KEY_TUTORIALS_SHOWN"));
	}

	[Fact]
	public void SecondLaunchIsCountedAndShowsTheNextTip()
	{
		string prefs = Path.GetFullPath("loading-prefs.txt");
		// Deleting the file first makes the first load start from empty prefs, so both counters
		// reach exactly 2 after two loads.
		File.Delete(prefs);
		GameScene.Load(prefs);
		LoadGame();
		GameScene.Load(prefs);
		LoadGame();
		Assert.Equal(2, GameManager.Instance.GameLaunches);
		Assert.Equal(2, PlayerPrefs.GetInt("KEY_TUTORIALS_SHOWN"));
		Assert.Equal(1, GameLoader.Instance.TipPanelList[1].Opacity);
		Assert.Equal(0, GameLoader.Instance.TipPanelList[0].Opacity);
		Assert.True(UserPopUp.Instance.UserDialog_List[7].activeSelf);
		AssertNoErrors();
	}
}
