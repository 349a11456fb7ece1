/*
 * RunnerTest gives runner facts helpers that clone an item prefab from ObjectManager's list into
 * the runner's path and step frames until an outcome shows. PickupCrashTests uses them for
 * pickups, power-ups, crashes, the key-priced restart chance and stumbles. Place measures from the
 * runner's position at that frame, so each item lands ahead of wherever the runner has got to.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>A run on a free street, with items placed in the runner's way.</summary>
public abstract class RunnerTest : SceneTest
{
	protected Player_Controller Player { get { return Player_Controller.Instance; } }

	/// <summary>A clone of the scene's item prefab in the runner's lane, `ahead` units in front.</summary>
	protected GameObject Place(string item, float ahead, float lane = 0)
	{
		// lane is added to the runner's x and ahead to its z, while y stays at 0.
		Vector3 at = Player.transform.position;
		GameObject prefab = ObjectManager.Instance.ItemPrefabs.Find(g => g.name == item);
		return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(at.x + lane, 0, at.z + ahead), Quaternion.identity);
	}

	/// <summary>
	/// Steps at most 60 frames, stopping once done holds, then asserts it, so a condition that
	/// never comes true fails the fact instead of looping.
	/// </summary>
	protected static void StepUntil(Func<bool> done)
	{
		for (int i = 0; i < 60 && !done(); i++)
			Engine.Step();
		Assert.True(done());
	}

	protected void Pick(string item)
	{
		// The item is placed two ahead in the runner's lane and counts as picked once it is
		// deactivated.
		GameObject picked = Place(item, 2);
		StepUntil(() => !picked.activeSelf);
	}

	/// <summary>Runs into a barricade (a Normal obstacle).</summary>
	protected void Crash()
	{
		Place("Barricade_Large", 3);
		StepUntil(() => !Player.PlayerAlive());
	}

	/// <summary>
	/// This is the Animation of the model chosen by Player_Index, where the death clips are
	/// checked.
	/// </summary>
	protected Animation Model { get { return Player.PlayerSet[Player.Player_Index].GetComponent<Animation>(); } }
}

/// <summary>Pickups, power-ups, crash, stumble, restart chance and continue.</summary>
public class PickupCrashTests : RunnerTest
{
	[Fact]
	public void PickupsCountCoinsAndStarsAndTurnOnPowerUpsForTheirTime()
	{
		StartRun(true);
		AudioSource coinSound = SoundManager.Instance.GetComponents<AudioSource>()[0];
		Pick("Coin");
		Assert.Equal(1, GameManager.Instance.Coins_Local);
		Assert.True(coinSound.pitch > 1);
		Pick("Star");
		Assert.Equal(1, GameManager.Instance.Stars_Local);

		PowerUp_Manager power = PowerUp_Manager.Instance;
		// Power_Set is picked up again, at most ten times, until shield, turbo and double score
		// are all on together.
		for (int i = 0; i < 10 && !(power.ShieldActive && power.TurboActive && power.DoubleXActive); i++)
			Pick("Power_Set");
		Assert.True(power.ShieldActive && power.TurboActive && power.DoubleXActive);
		GameObject shieldFx = Player.PlayerSet[Player.Player_Index].GetComponent<PlayerProp>().ShieldFx;
		Assert.True(shieldFx.activeSelf);
		Assert.Equal(2, GameManager.Instance.Score_Muliplier);
		int score = GameManager.Instance.Score_Local;
		Engine.Run(0.5f);
		// 0.5 s at 10 a second with multiplier 2 gives 10, with one point of slack either way for
		// frame timing.
		Assert.InRange(GameManager.Instance.Score_Local - score, 9, 11);	// twice 10 a second

		// Ten more seconds outlast all three power-ups, so each is off, the shield effect is
		// hidden and the multiplier is back to 1.
		Engine.Run(10);
		Assert.False(power.ShieldActive || power.TurboActive || power.DoubleXActive);
		Assert.False(shieldFx.activeSelf);
		Assert.Equal(1, GameManager.Instance.Score_Muliplier);
		AssertNoErrors();
	}

	[Fact]
	public void ShieldAbsorbsACrashAndClearsTheWay()
	{
		StartRun(true);
		for (int i = 0; i < 10 && !PowerUp_Manager.Instance.ShieldActive; i++)
			Pick("Power_Set");
		Assert.True(Player.PlayerSet[Player.Player_Index].GetComponent<PlayerProp>().ShieldFx.activeSelf);
		// A barricade 30 ahead in another lane shows that the absorbed crash also clears obstacles
		// ahead. The continue panel then shows and is gone within 1.2 s, with the runner alive.
		GameObject ahead = Place("Barricade_Large", 30, -1.9f);
		GameObject wall = Place("Barricade_Large", 3);
		StepUntil(() => !wall.activeSelf);
		Assert.True(Player.PlayerAlive());
		Assert.False(PowerUp_Manager.Instance.ShieldActive);
		Assert.False(ahead.activeSelf);
		Assert.True(Continue_Manager.Instance.GetComponent<dfPanel>().IsVisible);
		Engine.Run(1.2f);
		Assert.False(Continue_Manager.Instance.GetComponent<dfPanel>().IsVisible);
		Assert.True(Player.PlayerAlive());
		AssertNoErrors();
	}

	[Fact]
	public void JumpableObstacleSparesAJumpingRunnerAndKillsARunningOne()
	{
		StartRun(true);
		// Two ahead, with Up pressed first, the small barricade is jumped. Three ahead, with no
		// press, it kills, and Dead_Fall plays on the next frame.
		Place("Barricade_Small", 2);
		Press(KeyCode.UpArrow);
		Engine.Run(1);
		Assert.True(Player.PlayerAlive());

		Place("Barricade_Small", 3);
		StepUntil(() => !Player.PlayerAlive());
		Engine.Step();
		Assert.True(Model.IsPlaying("Dead_Fall"));
		Assert.False(GameManager.Instance.IsPlayerRunning);
		AssertNoErrors();
	}

	[Fact]
	public void CrashOffersTheRestartChanceAndContinueRunsOn()
	{
		StartRun(true);
		RestartChance_Controller restart = RestartChance_Controller.Instance;
		Crash();
		Engine.Step();
		// A crash on the ground plays Dead_Hit. The restart chance appears between 1 and 1.6
		// seconds, with one key owned, one required, and the timeout bar between 2 and 2.99.
		Assert.True(Model.IsPlaying("Dead_Hit"));
		float z = Player.transform.position.z;
		Engine.Run(1);
		Assert.False(restart.MainObject.activeSelf);
		Engine.Run(0.6f);
		Assert.True(restart.MainObject.activeSelf);
		Assert.Equal("1", restart.LabelTotalKey.GetComponent<dfLabel>().Text);
		Assert.Equal("1", restart.LabelReqKey.GetComponent<dfLabel>().Text);
		Assert.InRange(restart.TimeOutBar.GetComponent<dfProgressBar>().Value, 2, 2.99f);

		GameObject ahead = Place("Barricade_Large", 30, -1.9f);
		// Continue takes the key and clears the obstacle ahead. A second later the runner is alive
		// and more than 10 past the crash, and "User Hacked" was not logged.
		restart.OnClick_Continue();
		Assert.False(restart.MainObject.activeSelf);
		Assert.Equal(0, GameManager.Instance.GetTotalKeys());
		Assert.True(Continue_Manager.Instance.GetComponent<dfPanel>().IsVisible);
		Assert.False(ahead.activeSelf);
		Engine.Run(1);
		Assert.True(Player.PlayerAlive());
		Assert.True(Player.transform.position.z > z + 10);
		Assert.DoesNotContain("User Hacked", Log.ToString());
		AssertNoErrors();
	}

	[Fact]
	public void CrashInTheAirLetsTheBodyFallOverFramesBeforeTheRestartChance()
	{
		StartRun(true);
		Press(KeyCode.UpArrow);
		Crash();
		// After a crash in mid-jump, frames keep running so the body falls. The restart chance
		// appears only once the runner is grounded, within 150 frames.
		Assert.False(Player.CharController.isGrounded);
		float y = Player.transform.position.y;
		Engine.Step();
		Assert.True(Player.transform.position.y < y, "the game goes on while the body falls");
		for (int i = 0; i < 150 && !RestartChance_Controller.Instance.MainObject.activeSelf; i++)
			Engine.Step();
		Assert.True(Player.CharController.isGrounded);
		Assert.True(RestartChance_Controller.Instance.MainObject.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void RestartPriceDoublesAndTheTimeoutStartsOver()
	{
		StartRun(true);
		RestartChance_Controller restart = RestartChance_Controller.Instance;
		GameManager.Instance.SetKeyCount(15);
		int keys = 15;
		// Each continue doubles the price: from 15 keys, prices 1, 2, 4 and 8 leave 14, 12, 8 and
		// 0. With no keys left, the fifth Continue leaves the panel up. After 3.1 s the game over
		// screen shows and NextKeyCount is back to 1.
		foreach (int price in new[] { 1, 2, 4, 8 })
		{
			Crash();
			Engine.Run(1.6f);
			Assert.Equal("" + keys, restart.LabelTotalKey.GetComponent<dfLabel>().Text);
			Assert.Equal("" + price, restart.LabelReqKey.GetComponent<dfLabel>().Text);
			restart.OnClick_Continue();
			keys -= price;
			Assert.Equal(keys, GameManager.Instance.GetTotalKeys());
			Engine.Step();
		}
		Crash();
		Engine.Run(1.6f);
		restart.OnClick_Continue();
		Assert.True(restart.MainObject.activeSelf);
		Assert.False(Player.PlayerAlive());
		Engine.Run(3.1f);
		Assert.False(restart.MainObject.activeSelf);
		Assert.True(GameOver_Controller.Instance.isGameOverScreenVisible());
		Assert.Equal(1, restart.NextKeyCount);
		AssertNoErrors();
	}

	[Fact]
	public void StumbleSendsTheRunnerBackALaneWithShakeAndCountsForItsMission()
	{
		for (int i = 0; i < 4; i++)
			PlayerPrefs.SetInt("KEY_MISSION_DONE_" + i, 1);	// "Stumble 3 times" is the second active one
		StartRun(true);
		// The barricade 4 ahead in the left lane blocks the move left, so the runner stumbles. The
		// private shake flag, read by reflection, turns true while the runner stays alive.
		Place("Barricade_Large", 4, -1.9f);
		Press(KeyCode.LeftArrow);
		FieldInfo shake = typeof(Camera_Controller).GetField("IsShakeInitiated", BindingFlags.NonPublic | BindingFlags.Instance);
		StepUntil(() => (bool)shake.GetValue(Camera_Controller.Instance));
		Assert.True(Player.PlayerAlive());
		Mgr_Missions.Instance.UpdateMissionValues(GameManager.Instance.MissionSetParent);
		Assert.Equal("Stumble 3 times in a run  1/3", Text(GameManager.Instance.MissionSetParent, 1));
		// A second later the runner is back in the middle lane, with x 0.1 to one decimal place.
		Engine.Run(1);
		Assert.Equal(0.1f, Player.transform.position.x, 1);
		Assert.Equal(Player_Controller.LanePosition.Lane_Middle, Player.CurrentLane);
		AssertNoErrors();
	}
}
