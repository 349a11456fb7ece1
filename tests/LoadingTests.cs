using UnityEngine;
using Xunit;

/// <summary>Jobs 1 and 2: the loader chain from the start, and the licence notice it ends at.</summary>
public class LoadingTests : SceneTest
{
	[Fact]
	public void LoaderChainFillsTheBarShowsATipAndRemovesTheSplash()
	{
		GameLoader loader = GameLoader.Instance;
		dfProgressBar bar = loader.progressBar;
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
		Assert.True(GameManager.Instance.Container_PauseMenu.activeSelf);
		Assert.True(GameOver_Controller.Instance.isGameOverScreenVisible());
		Assert.Equal(1, GameManager.Instance.GameLaunches);
		Assert.Equal(1, PlayerPrefs.GetInt("KEY_TUTORIALS_SHOWN"));
	}
}
