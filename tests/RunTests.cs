using UnityEngine;
using Xunit;

/// <summary>The run, and steering it by keys and swipes.</summary>
public class RunTests : RunnerTest
{
	static Player_Controller Runner { get { return Player_Controller.Instance; } }
	static Vector3 At { get { return Runner.transform.position; } }

	[Fact]
	public void PlayRunsTheSelectedModelForwardWithScoreAnimationAndCamera()
	{
		PlayerPrefs.SetInt("KEY_TUTORIALS_SHOWN", 1);	// as StartRun, stepping through the start
		PlayerPrefs.SetInt("KEY_SELECTED_PLAYER", 2);
		GameObject model = GameScene.Runner.GetComponent<Player_Controller>().PlayerSet[2];
		model.GetComponent<PlayerProp>().StartSpeed = 30;
		LoadBehindLicence();
		MainUI_Controller.Instance.OnClick_PlayButton();
		Engine.Step();
		Animation clips = model.GetComponent<Animation>();
		Assert.True(model.activeSelf);
		Assert.False(Runner.PlayerSet[0].activeSelf);
		Assert.True(clips.IsPlaying("Start"));
		Assert.Equal(32, Runner.MoveSpeed);		// StartSpeed + SpeedIncrementor

		Engine.Run(1);
		Assert.True(Runner.CharController.isGrounded);
		Assert.Equal(0, At.y, 2);				// dropped from the spawn height of 3
		Assert.InRange(At.z, -28.5f + 30, -28.5f + 34);
		Assert.True(clips.IsPlaying("Run"));
		Assert.False(clips.IsPlaying("Start"));
		GameManager game = GameManager.Instance;
		Assert.Equal(1, game.DistanceTravelled, 1);
		Assert.InRange(game.Score_Local, 5, 15);
		Assert.Equal(game.Score_Local.ToString("000000"), game.Score_String);
		Assert.Equal(game.Score_String, Label(game.Container_InGame, "Lbl_Score"));
		Transform camera = Camera_Controller.Instance.transform;
		Assert.Equal(At.z - 4, camera.position.z, 1);
		Assert.Equal(At.x, camera.position.x, 1);
		AssertNoErrors();
	}

	[Fact]
	public void SpeedStepsUpEveryFiftySecondsAndStopsAtMaxSpeed()
	{
		StartRun(true);
		Assert.Equal(22, Runner.MoveSpeed);
		Engine.Run(47, 0.25f);
		Assert.Equal(22, Runner.MoveSpeed);
		Engine.Run(4, 0.25f);
		Assert.Equal(24, Runner.MoveSpeed);
		Engine.Run(50, 0.25f);
		Assert.Equal(25, Runner.MoveSpeed);		// 26 clamped to MaxSpeed
		float z = At.z;
		Engine.Run(60, 0.25f);
		Assert.Equal(25, Runner.MoveSpeed);
		Assert.InRange(At.z - z, 25 * 59.5f, 25 * 60.5f);
		Assert.True(Runner.PlayerAlive());
		AssertNoErrors();
	}

	[Fact]
	public void KeysChangeLanesAndStopAtTheOuterLanes()
	{
		StartRun(true);
		Assert.Equal(0.1f, At.x, 1);
		Lane(KeyCode.A, -1.8f);
		Lane(KeyCode.LeftArrow, -3.7f);
		Lane(KeyCode.A, -3.7f);
		Assert.Equal(Player_Controller.LanePosition.FootPath_1, Runner.CurrentLane);
		Lane(KeyCode.D, -1.8f);
		Lane(KeyCode.RightArrow, 0.1f);
		Lane(KeyCode.D, 2.1f);
		Lane(KeyCode.D, 3.9f);
		Lane(KeyCode.RightArrow, 3.9f);
		Assert.Equal(Player_Controller.LanePosition.FootPath_2, Runner.CurrentLane);
		AssertNoErrors();
	}

	[Fact]
	public void JumpTurboJumpBufferedJumpQuickGroundAndRoll()
	{
		StartRun(true);
		Press(KeyCode.W);
		Assert.True(Runner.isJump);
		Assert.InRange(Land(), 1.5f, 1.8f);		// about 8.35^2 / (2 * 20)
		Engine.Step();
		Assert.True(Runner.CharController.isGrounded);
		Runner.FreezeAndShowCameraRotation();	// off the jump clip a plain jump, not lost to the key read
		Engine.Step();
		Assert.True(Runner.isJump);
		Land();
		Engine.Step();

		while (!PowerUp_Manager.Instance.TurboActive)
			Pick("Power_Set");	// a power-up of a random kind
		Press(KeyCode.UpArrow);
		Assert.InRange(Land(), 2.2f, 2.6f);		// about 10^2 / (2 * 20)
		PowerUp_Manager.Instance.Reset_SO();
		Engine.Run(1);

		// Up in the air: too early (jump clip under 30%) it is dropped, later it jumps again on landing.
		Press(KeyCode.W);
		Press(KeyCode.W);
		Land();
		Engine.Step();
		Assert.True(Runner.CharController.isGrounded);
		Engine.Run(1);
		Press(KeyCode.W);
		Engine.Run(0.3f);
		Press(KeyCode.W);
		Land();
		Engine.Step();
		Assert.False(Runner.CharController.isGrounded);
		Land();
		Engine.Run(1);

		// Down in the air grounds at once and rolls; down on the ground rolls until the clip ends.
		Press(KeyCode.W);
		Engine.Run(0.2f);
		Press(KeyCode.S);
		Engine.Run(0.1f);
		Assert.True(Runner.CharController.isGrounded);
		Assert.True(Runner.isRoll);
		Engine.Run(1);
		Assert.False(Runner.isRoll);
		Press(KeyCode.DownArrow);
		Assert.True(Runner.isRoll);
		Engine.Run(1);
		Assert.False(Runner.isRoll);
		AssertNoErrors();
	}

	[Fact]
	public void SwipesSteerThroughEasyTouch()
	{
		StartRun(true);
		Swipe(120, 10);
		Engine.Run(1);
		Assert.Equal(2.1f, At.x, 1);
		Swipe(-120, 0);
		Engine.Run(1);
		Assert.Equal(0.1f, At.x, 1);
		Swipe(5, 120);
		Assert.True(Runner.isJump);
		Assert.True(At.y > 0);
		Land();
		Engine.Run(1);
		Swipe(0, -120);
		Assert.True(Runner.isRoll);
		AssertNoErrors();
	}

	[Fact]
	public void BarSlidesFromEntryToExitAndBarrierJumpsAreCounted()
	{
		for (int i = 0; i < 4; i++)
			PlayerPrefs.SetInt("KEY_MISSION_DONE_" + i, 1);	// "Jump over 5 barriers" is the first active one
		StartRun(true);
		Place(ObjectNode.Type.Stunt_Bar, At.z + 10);	// entry reached after ~0.44 s, exit left after ~1.02 s
		Engine.Run(0.7f);
		Assert.True(Runner.isBarSlide);
		Assert.True(Runner.PlayerSet[0].animation.IsPlaying("Bar_Slide"));
		Engine.Run(0.4f);
		Assert.False(Runner.isBarSlide);				// the exit, before the 1 s clip would end the slide
		Assert.True(Runner.PlayerSet[0].animation.IsPlaying("Run"));

		Place(ObjectNode.Type.Barricade_Small, At.z + 8);
		Press(KeyCode.W);
		Land();
		Engine.Run(1);
		Mgr_Missions.Instance.UpdateMissionValues(GameManager.Instance.MissionSetParent);
		Assert.Equal("Jump over 5 barriers in a run  1/5", Text(GameManager.Instance.MissionSetParent, 0));
		Assert.True(Runner.PlayerAlive());
		AssertNoErrors();
	}

	/// <summary>Lays one item in the runner's lane through a node of its own.</summary>
	static void Place(ObjectNode.Type type, float z)
	{
		GameObject node = new GameObject("Node");
		node.SetActive(false);
		node.transform.position = new Vector3(At.x, 0, z);
		ObjectNode objectNode = node.AddComponent<ObjectNode>();
		objectNode.ObjType = type;
		ObjectManager.Instance.GetFreePrefab(objectNode);
	}

	static void Lane(KeyCode key, float x)
	{
		Press(key);
		Engine.Run(1);
		Assert.Equal(x, At.x, 1);
	}

	/// <summary>Frames until the runner is on the ground again; gives the highest point reached.</summary>
	static float Land()
	{
		float top = At.y;
		for (int i = 0; i < 90 && (i == 0 || !Runner.CharController.isGrounded); i++)
		{
			Engine.Step();
			top = System.Math.Max(top, At.y);
		}
		return top;
	}

	static void Swipe(float dx, float dy)
	{
		Vector2 from = new Vector2(200, 200), to = from + new Vector2(dx, dy);
		foreach (Touch touch in new[] {
			new Touch { phase = TouchPhase.Began, position = from },
			new Touch { phase = TouchPhase.Moved, position = to },
			new Touch { phase = TouchPhase.Ended, position = to } })
		{
			Input.SetTouches(touch);
			Engine.Step();
		}
		Input.SetTouches();
		Engine.Step();
	}
}
