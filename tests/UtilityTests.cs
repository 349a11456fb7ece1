/*
 * Exercises the game's utility components against a simulated engine: each test builds its objects
 * inside Engine.LoadScene, advances time with Engine.Step or Engine.Run, and then asserts on
 * positions, text, flags, log output and engine settings. UtilityTests starts each group of
 * components in a fresh scene. GameUtilityTests first starts a run with StartRun and then works
 * through the game's singletons. SwipeLog receives the messages Input_Manager broadcasts and
 * records their names in order, so one assertion checks the whole sequence. The Touch helper feeds
 * one touch per frame, and AssertNoErrors closes most tests.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Records the messages Input_Manager broadcasts.</summary>
public class SwipeLog : MonoBehaviour
{
	/// <summary>
	/// Entries are added in arrival order, so the test's list comparison checks both order and
	/// count.
	/// </summary>
	public List<string> Calls = new List<string>();
	void OnSwipeLeft() { Calls.Add("Left"); }
	void OnSwipeRight() { Calls.Add("Right"); }
	void OnSwipeUp() { Calls.Add("Up"); }
	void OnSwipeDown() { Calls.Add("Down"); }
	void OnDoubleTap() { Calls.Add("DoubleTap"); }
	void TouchReset() { Calls.Add("Reset"); }
}

/// <summary>The utility components a scene places alone, each in a fresh scene.</summary>
public class UtilityTests : ComponentTest
{
	/// <summary>
	/// TransformDirection(forward) and the normalized offset are both unit vectors, so a difference
	/// under 0.01 means the object faces the point within about 0.01 radians.
	/// </summary>
	static void AssertAims(Transform t, Vector3 point)
	{
		Assert.True((t.TransformDirection(Vector3.forward) - (point - t.position).normalized).magnitude < 0.01f, "does not aim at " + point);
	}

	/// <summary>
	/// The tolerance is a distance, not a per-axis limit; callers pass 0.05 where smoothing has not
	/// fully settled.
	/// </summary>
	static void AssertNear(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True((expected - actual).magnitude < tolerance, "expected " + expected + " but was " + actual);
	}

	[Fact]
	public void CountersWriteTheirTextAndTheLockSetsTheFrameRate()
	{
		SC_FPSCounter fps = null;
		DrawCallCounter draws = null, bare = null;
		FPSPrint print = null;
		FPS_Lock fpsLock = null;
		Engine.LoadScene(() =>
		{
			fps = Make<GUIText>("FPS", Vector3.zero).gameObject.AddComponent<SC_FPSCounter>();
			fps.TextColor = Color.cyan;
			draws = Make<GUIText>("DrawCalls", Vector3.zero).gameObject.AddComponent<DrawCallCounter>();
			// This counter has no GUIText, so the test expects it to disable itself and log the
			// message checked below.
			bare = Make<DrawCallCounter>("NoText", Vector3.zero);
			Make<MeshRenderer>("Seen_1", Vector3.zero);
			Make<MeshRenderer>("Seen_2", Vector3.zero);
			// The inactive renderer must not be counted, which is why the draw-call text expects
			// 2.
			Make<MeshRenderer>("Hidden", Vector3.zero).gameObject.SetActive(false);
			print = Make<FPSPrint>("FPSPrint", Vector3.zero);
			fpsLock = Make<FPS_Lock>("Lock", Vector3.zero);
			fpsLock.TargetFPS = 45;
		});
		// This is set before running so that the later check for 0 shows FPS_Lock turned vertical
		// sync off when it set the 45 target.
		QualitySettings.vSyncCount = 1;
		// 1.2 seconds at 1/60-second steps is 72 frames, enough for a full one-second measuring
		// window at 60 frames per second.
		Engine.Run(1.2f, 1f / 60);
		Assert.Equal("60.00 FPS", fps.guiText.text);
		Assert.Equal(Color.cyan, fps.guiText.material.color);
		Assert.Equal("DrawCalls - 2", draws.guiText.text);
		Assert.False(bare.enabled);
		Assert.Contains("Utility DrawCall Counter needs a GUIText component!", Log.ToString());
		Assert.Equal(60, print.FramesPerSec);
		Assert.Equal(45, Application.targetFrameRate);
		Assert.Equal(0, QualitySettings.vSyncCount);

		// A second at 0.2-second steps is five frames, so the counter shows 5.00 FPS and switches
		// its colour to red.
		Engine.Run(1, 0.2f);
		Assert.Equal("5.00 FPS", fps.guiText.text);
		Assert.Equal(Color.red, fps.guiText.material.color);
		AssertNoErrors();
	}

	[Fact]
	public void FollowersPlaceAndAimTheirObjects()
	{
		Transform target = null;
		SmoothFollow smooth = null;
		SmoothLookAt look = null;
		CameraFollow follow = null;
		PlayerFollower follower = null;
		Engine.LoadScene(() =>
		{
			target = new GameObject("Target").transform;
			target.position = new Vector3(0, 0, 10);
			smooth = Make<SmoothFollow>("SmoothFollow", Vector3.zero);
			smooth.target = target;
			smooth.Follow = true;
			// With this height the follower aims one unit above the target, at (0, 1, 10).
			smooth.LookAtOffHeight = 1;
			look = Make<SmoothLookAt>("SmoothLookAt", new Vector3(5, 0, 0));
			look.Target = target;
			follow = Make<CameraFollow>("CameraFollow", Vector3.zero);
			follow.mTargetToFollow = target;
			follow.distance = 3;
			follow.height = 0.5f;
			follower = Make<PlayerFollower>("PlayerFollower", Vector3.zero);
			follower.mTargetToFollow = target;
		});
		Engine.Step();
		// A dot product under 0.996 means SmoothLookAt is still more than about five degrees off
		// after one frame, so it turns gradually.
		Assert.True(Vector3.Dot(look.transform.TransformDirection(Vector3.forward), (target.position - look.transform.position).normalized) < 0.996f, "SmoothLookAt turned at once");
		Engine.Run(5);
		// The target faces +z at (0, 0, 10), so 10 units behind and 5 above its heading gives (0,
		// 5, 0).
		AssertNear(new Vector3(0, 5, 0), smooth.transform.position);
		AssertAims(smooth.transform, new Vector3(0, 1, 10));
		AssertAims(look.transform, target.position);
		// CameraFollow sits distance 3 back along z and height 0.5 up: (0, 0.5, 7).
		AssertNear(new Vector3(0, 0.5f, 7), follow.transform.position);
		AssertAims(follow.transform, target.position);
		AssertNear(target.position, follower.transform.position);

		// Turned to face +x, the target is followed from behind its heading.
		target.eulerAngles = new Vector3(0, 90, 0);
		target.position = new Vector3(2, 1, 10);
		Engine.Run(5);
		// Facing +x at (2, 1, 10), 10 back along the heading and 5 up gives (-8, 6, 10).
		// CameraFollow below still backs off along z only, so it ignores the target's turn.
		AssertNear(new Vector3(-8, 6, 10), smooth.transform.position, 0.05f);
		AssertNear(new Vector3(2, 1.5f, 7), follow.transform.position);
		// PlayerFollower copies the target's position but not its rotation.
		Assert.Equal(Quaternion.identity, follower.transform.rotation);

		// Without Follow it stays put and only aims.
		smooth.Follow = false;
		target.position = new Vector3(4, 0, 0);
		Engine.Step();
		AssertNear(new Vector3(-8, 6, 10), smooth.transform.position, 0.05f);
		AssertAims(smooth.transform, new Vector3(4, 1, 0));
		AssertNoErrors();
	}

	[Fact]
	public void MoversTurnRockScrollBlinkAndKeepOneChild()
	{
		RotateOnAxis turnY = null, turnX = null;
		ShakeMe shake = null;
		Water_Controller water = null;
		Blinker blinker = null, timed = null, late = null;
		Transform parent = null;
		Engine.LoadScene(() =>
		{
			turnY = Make<RotateOnAxis>("TurnY", Vector3.zero);
			turnY.Axis = RotateOnAxis.RotateAxis.Y_Axis;
			// After the 0.7, 0.4 and 0.3 second runs, 1.4 seconds have passed: 90 × 1.4 = 126
			// degrees here, 30 × 1.4 = 42 for TurnX, and AnimSpeed (1, 0.5) × 1.4 gives the (1.4,
			// 0.7) texture offset.
			turnY.RotationSpeed = 90;
			turnX = Make<RotateOnAxis>("TurnX", Vector3.zero);
			turnX.Axis = RotateOnAxis.RotateAxis.X_Axis;
			turnX.RotationSpeed = 30;
			shake = Make<ShakeMe>("Shake", Vector3.zero);
			water = Make<MeshRenderer>("Water", Vector3.zero).gameObject.AddComponent<Water_Controller>();
			water.renderer.sharedMaterial = new Material("Water");
			water.AnimSpeed = new Vector2(1, 0.5f);
			blinker = Make<Blinker>("Blinker", Vector3.zero);
			timed = Make<Blinker>("Timed", Vector3.zero);
			// Half a second in, this blinker should already be inactive and destroyed by the
			// 0.7-second check.
			timed.Destory_After = 0.5f;
			late = Make<Blinker>("Late", Vector3.zero);
			late.Destory_After = 1.2f;	// outlasts the first blink
			parent = Make<Ctrl_RandomObject>("Random", Vector3.zero).transform;
			for (int i = 0; i < 4; i++)
				new GameObject("Child_" + i).transform.parent = parent;
		});
		Engine.Run(0.7f);
		// Ctrl_RandomObject is expected to leave exactly one of its four children.
		Assert.Equal(1, parent.childCount);
		// A quaternion z component below -0.1 means a clear rotation about the z axis.
		Assert.True(shake.transform.rotation.z < -0.1f, "ShakeMe did not rock");
		Assert.True(blinker.gameObject.activeSelf);
		Assert.False(timed.gameObject.activeSelf);
		Assert.True(timed.isDestroyed);
		Engine.Run(0.4f);
		// The plain blinker is on at 0.7 seconds, off at 1.1 and on again at 1.4.
		Assert.False(blinker.gameObject.activeSelf);
		Engine.Run(0.3f);
		Assert.True(blinker.gameObject.activeSelf);
		Assert.Equal(126, turnY.transform.eulerAngles.y, 0);
		Assert.Equal(42, turnX.transform.eulerAngles.x, 0);
		Vector2 offset = water.renderer.material.GetTextureOffset("_MainTex");
		Assert.Equal(1.4f, offset.x, 2);
		Assert.Equal(0.7f, offset.y, 2);
		// The runs so far total 1.4 seconds, 42 frames at thirty per second, so 38 more frames
		// reach 80.
		Engine.Run(38 / 30f);	// 80 frames: ShakeMe has turned back
		Assert.True(Mathf.Abs(shake.transform.rotation.z) < 0.05f, "ShakeMe did not rock back");
		Assert.False(timed.gameObject.activeSelf);
		Assert.True(late.isDestroyed);
		Assert.False(late.gameObject.activeSelf);
		AssertNoErrors();
	}

	[Fact]
	public void InputManagerBroadcastsSwipesAndDoubleTapsAndQuitsOnEscape()
	{
		SwipeLog log = null;
		Engine.LoadScene(() =>
		{
			Make<Input_Manager>("Input", Vector3.zero);
			log = Make<SwipeLog>("Listener", Vector3.zero);
		});
		// Each target is reached by one move from (100, 100). The 5-pixel move should raise
		// nothing; the others give right, down (lower y), left and up, in that order.
		foreach (Vector2 to in new[] { new Vector2(105, 100), new Vector2(200, 120), new Vector2(90, 20),
			new Vector2(20, 110), new Vector2(95, 180) })
		{
			Touch(TouchPhase.Began, new Vector2(100, 100));
			Touch(TouchPhase.Moved, to);
		}
		// A touch that begins and ends in place should raise TouchReset rather than a swipe.
		Touch(TouchPhase.Began, new Vector2(100, 100));
		Touch(TouchPhase.Ended, new Vector2(100, 100));
		Touch(TouchPhase.Began, new Vector2(100, 100), 2);
		Touch(TouchPhase.Stationary, new Vector2(100, 100), 2);	// the held second tap counts once
		Assert.Equal(new[] { "Right", "Down", "Left", "Up", "Reset", "DoubleTap" }, log.Calls);

		// Holding Escape does not quit; the quit request follows its release.
		Input.SetKey(KeyCode.Escape, true);
		Engine.Step();
		Assert.False(Application.QuitRequested);
		Input.SetKey(KeyCode.Escape, false);
		Engine.Step();
		Assert.True(Application.QuitRequested);
		AssertNoErrors();
	}

	/// <summary>
	/// Only one touch is set per call, and one frame is stepped, so Input_Manager sees each phase
	/// in a separate frame.
	/// </summary>
	static void Touch(TouchPhase phase, Vector2 position, int tapCount = 1)
	{
		Touch touch = new Touch();
		touch.phase = phase;
		touch.position = position;
		touch.tapCount = tapCount;
		Input.SetTouches(touch);
		Engine.Step();
	}

	[Fact]
	public void FindersAndAngles()
	{
		Transform root = new GameObject("Root").transform;
		Transform a = new GameObject("A").transform;
		Transform leaf = new GameObject("Leaf").transform;
		a.parent = root;
		leaf.parent = a;
		a.gameObject.tag = "Finish";
		// Leaf is a grandchild, so the name search must go below direct children.
		Assert.Same(leaf, Utils.FindChildByName(root, "Leaf"));
		Assert.Null(Utils.FindChildByName(root, "None"));
		Assert.Same(a, Utils.FindChildByTag(root, "Finish"));
		Assert.Same(a.gameObject, Utils.FindParentByTag(leaf, "Finish"));
		// A's parent is untagged and A's own tag is not matched, so the parent search starts above
		// the given transform.
		Assert.Null(Utils.FindParentByTag(a, "Finish"));

		// Only the x and y differences count: (2, 2) gives atan(2/2) = 45 degrees, and z is
		// ignored.
		Assert.Equal(45, CalculateAngle.GetAngle(Vector3.zero, new Vector3(2, 2, 7)), 3);
		// A difference of (√3, -1) gives atan(-1/√3) = -30 degrees.
		Assert.Equal(-30, CalculateAngle.GetAngle(new Vector3(1, 1, 0), new Vector3(1 + System.MathF.Sqrt(3), 0, 0)), 3);
	}

	[Fact]
	public void MaleAnimatorCountsJumpStateDown()
	{
		MaleAnimator male = null;
		Engine.LoadScene(() =>
		{
			male = Make<Animator>("Male", Vector3.zero).gameObject.AddComponent<MaleAnimator>();
			male.jumpValue = 1;
		});
		// The value falls by one per second: from 1 to 0.5 in half a second.
		Engine.Run(0.5f);
		Assert.Equal(0.5f, male.jumpValue, 2);
		Engine.Run(1);
		float rest = male.jumpValue;
		// It stops once it reaches zero; the -0.034 bound allows one frame of about 1/30 past
		// zero, after which the next step leaves it unchanged.
		Assert.InRange(rest, -0.034f, 0);
		Engine.Step();
		Assert.Equal(rest, male.jumpValue);
		AssertNoErrors();
	}
}

/// <summary>The utility components that work on the loaded game.</summary>
public class GameUtilityTests : SceneTest
{
	[Fact]
	public void FemaleChasesCancelsSmashesResetsAndAnimates()
	{
		StartRun(true);
		GameObject female = new GameObject("Female");
		female.transform.parent = GameScene.Runner.transform;
		Animation animation = female.AddComponent<Animation>();
		FemaleAnimationManager anim = female.AddComponent<FemaleAnimationManager>();
		anim.MaxRunSpeed = 1.5f;
		anim.RunStraight = Set(animation, "F_Run", WrapMode.Loop);
		anim.JumpUp = Set(animation, "F_Jump");
		anim.JumpLeft = Set(animation, "F_Left");
		anim.JumpRight = Set(animation, "F_Right");
		anim.Hit = Set(animation, "F_Hit");
		Female_Controller chaser = female.AddComponent<Female_Controller>();
		Assert.Same(chaser, Female_Controller.Instance);

		chaser.Reset_CO();
		chaser.ChasePlayer();
		Engine.Run(0.5f);
		// After ChasePlayer the female moves toward z -2, reaching about -4.5 at half a second and
		// -2 by 1.5 seconds. After the cancel she falls back to about -6.
		Assert.Equal(-4.5f, female.transform.localPosition.z, 1);
		Engine.Run(1);
		Assert.InRange(female.transform.localPosition.z, -2.0f, -1.9f);
		chaser.CancelChasePlayer();
		Engine.Run(1.5f);
		Assert.InRange(female.transform.localPosition.z, -6.1f, -6.0f);
		chaser.ActivateSmash();
		// ActivateSmash places her at once, with no time stepped, at this offset with a 270-degree
		// yaw. Reset_SO then returns her to (0, -1, -2).
		Assert.Equal(new Vector3(0.65f, -1, 0.6f), female.transform.localPosition);
		Assert.Equal(270, female.transform.localRotation.eulerAngles.y, 2);
		chaser.Reset_SO();
		Assert.Equal(new Vector3(0, -1, -2), female.transform.localPosition);

		Assert.Equal(new FemaleAnimationManager.AnimationHandle(anim.Run), anim.animationState);
		anim.Run();
		Assert.True(animation.IsPlaying("F_Run"));
		Player_Controller runner = Player_Controller.Instance;
		// The run clip's speed is the runner's speed ratio, capped at MaxRunSpeed 1.5.
		Assert.Equal(runner.MoveSpeed / runner.StartSpeed, animation["F_Run"].speed, 3);
		// Above the cap the clip runs at the cap; a slower runner slows it again.
		runner.MoveSpeed = runner.StartSpeed * 2;
		anim.Run();
		Assert.Equal(1.5f, animation["F_Run"].speed);
		runner.MoveSpeed = runner.StartSpeed;
		anim.Run();
		Assert.Equal(1, animation["F_Run"].speed, 3);
		anim.Jump();
		Assert.True(animation.IsPlaying("F_Jump"));
		// Jump hands the state to JumpLoop, which on the ground hands it back to Run.
		Assert.Equal(new FemaleAnimationManager.AnimationHandle(anim.JumpLoop), anim.animationState);
		anim.JumpLoop();	// the runner is on the ground
		Assert.Equal(new FemaleAnimationManager.AnimationHandle(anim.Run), anim.animationState);
		anim.animationState = anim.TurnLeft;
		anim.TurnLeft();
		Assert.True(animation.IsPlaying("F_Left"));
		Engine.Run(0.6f);
		anim.TurnLeft();
		// At 0.6 seconds the turn state still holds; by 0.7 it returns to Run.
		Assert.Equal(new FemaleAnimationManager.AnimationHandle(anim.TurnLeft), anim.animationState);
		Engine.Run(0.1f);
		anim.TurnLeft();
		Assert.Equal(new FemaleAnimationManager.AnimationHandle(anim.Run), anim.animationState);
		anim.TurnRight();
		Assert.True(animation.IsPlaying("F_Right"));
		anim.Smash();
		Assert.True(animation.IsPlaying("F_Hit"));
		AssertNoErrors();
	}

	/// <summary>
	/// The clip is registered on the Animation under its own name, so IsPlaying can be checked by
	/// that name. Clips play once unless looping is requested.
	/// </summary>
	static FemaleAnimationManager.AnimationSet Set(Animation animation, string name, WrapMode wrap = WrapMode.Once)
	{
		AnimationClip clip = new AnimationClip(name, 1);
		clip.wrapMode = wrap;
		animation.AddClip(clip, name);
		FemaleAnimationManager.AnimationSet set = new FemaleAnimationManager.AnimationSet();
		set.animation = clip;
		return set;
	}

	[Fact]
	public void FastRunDoublesTimeForItsTwentySecondsAndLaysObstaclesAfresh()
	{
		StartRun();
		GameObject panel = new GameObject("FastPanel");
		GameObject holder = new GameObject("FastRun");
		holder.SetActive(false);
		FastRun fast = holder.AddComponent<FastRun>();
		fast.FastPanel = panel;
		// The component is added while its object is inactive so FastPanel is set before it first
		// runs; the panel is hidden on activation.
		holder.SetActive(true);
		Assert.False(panel.activeSelf);
		Assert.InRange(NearestGroupAhead(), 0, 90);

		fast.OnClickFastRunButton();
		Assert.True(Player_Controller.Instance.FastRunActive);
		Engine.Step();
		Assert.Contains("ObstacleManager : Reset", Log.ToString());
		// After the click and one frame the obstacles are laid afresh, with the nearest group
		// about 60 units ahead.
		Assert.InRange(NearestGroupAhead(), 59, 61);
		ObstacleManager.Instance.Reset_SO();
		ObstacleManager.Instance.enabled = false;	// a free street for the boost
		Engine.Run(0.5f);
		Assert.Equal(2.0f, Time.timeScale);
		// Fast run is still active after 10.3 seconds and has ended by 10.6, restoring a time
		// scale of 1.
		Engine.Run(9.8f);
		Assert.True(Player_Controller.Instance.FastRunActive);
		Engine.Run(0.3f);
		Assert.Contains("Fast Run Break", Log.ToString());
		Assert.False(Player_Controller.Instance.FastRunActive);
		Assert.Equal(1.0f, Time.timeScale);
		AssertNoErrors();
	}

	/// <summary>
	/// Returns the smallest z gap from the player to any obstacle group. Groups behind give
	/// negative values, and with no groups float.MaxValue is returned, which fails the range
	/// checks.
	/// </summary>
	static float NearestGroupAhead()
	{
		float nearest = float.MaxValue;
		foreach (ObstaclePrefab_Controller group in Object.FindObjectsOfType(typeof(ObstaclePrefab_Controller)))
			nearest = System.Math.Min(nearest, group.transform.position.z - Player_Controller.Instance.transform.position.z);
		return nearest;
	}

	[Fact]
	public void BendStepsThroughItsStatesOnTimeAndReachesTheBendMaterials()
	{
		StartRun(true);
		BendManager bend = BendManager.Instance;
		// Two idle turns of 5 seconds, then the soft left curve.
		for (int i = 0; i < 150 && bend.BendState != BendManager.State.BendLeft_SoftCurve; i++)
			Engine.Step();
		Assert.Equal(BendManager.State.BendLeft_SoftCurve, bend.BendState);
		Assert.InRange(Time.time, 10, 11);
		Engine.Run(0.3f);
		Assert.Equal(-1.7f, GameAttributes.Instance.Bend.x, 1);	// from the frame it began
		Engine.Run(0.3f);
		Assert.Equal(BendManager.State.BendIdle, bend.BendState);
		// A bend lasts 60 seconds before the next, the left bend.
		Engine.Run(59);
		Assert.Equal(BendManager.State.BendIdle, bend.BendState);
		Engine.Run(0.5f);
		Assert.Equal(BendManager.State.BendLeft, bend.BendState);
		Engine.Run(1);
		float x = GameAttributes.Instance.Bend.x;
		Assert.InRange(x, -5.2f, -5.0f);
		Assert.Equal(BendManager.State.BendIdle, bend.BendState);

		// Each bent material carries the same x offset and a bend distance of 92.5. The coin-hit
		// and second player materials stay at zero.
		foreach (string path in new[] { "InGame/Materials/1_Mat_Diff_World", "InGame/Materials/5_Mat_Diff_Streets", "InGame/Mat_Player/Mat_Player_1" })
		{
			Material material = Resources.Load(path, typeof(Material)) as Material;
			Assert.Equal(x, material.GetVector("_BendOffset").x, 3);
			Assert.Equal(92.5f, material.GetFloat("_BendDistance"));
		}
		Assert.Equal(Vector4.zero, (Resources.Load("InGame/Materials/6_Mat_Coin_Hit", typeof(Material)) as Material).GetVector("_BendOffset"));
		Assert.Equal(Vector4.zero, (Resources.Load("InGame/Mat_Player/Mat_Player_2", typeof(Material)) as Material).GetVector("_BendOffset"));
		AssertNoErrors();
	}
}
