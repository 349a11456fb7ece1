/*
 * Drives an endless-runner character: each frame while alive it reads keys, steers sideways toward
 * one of five lane x positions, then moves forward and under gravity through a
 * CharacterController. Lane changes are a state machine over PositionStand and Prev_PositionStand.
 * MovePlayer_ToLeftTrack and MovePlayer_ToRightTrack set a target, and CheckLane lerps toward it
 * until it switches to the matching _Stop state. InitiatePlayer starts a run by showing the
 * selected model and starting Calcuations, which raises speed over time and thaws a slowed
 * timeScale. Trigger hits collect pickups or lead to a stumble or KillPlayer, and the death path
 * hands over to the restart-chance flow; Reset_SO and Reset_CO restore state for a new run or a
 * continue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Scripts/Player Scripts/Player Controller")]
public class Player_Controller : MyLoader 
{
	//move singleton up to avoid using find()
	public static Player_Controller Instance = null;
	
	/// <summary>
	/// Awake runs before any Start, so other scripts can read Instance from their own Start; a
	/// second instance would overwrite it.
	/// </summary>
	void Awake()
	{
		Instance = this;
	}
	
	
	
	
	/// <summary>
	/// CheckLane maps Move_Left2 to FootPath_1, Left1 to Lane_Left, Centre to Lane_Middle, Right1
	/// to Lane_Right and Right2 to FootPath_2, so FootPath_2 is the rightmost lane even though it
	/// comes second here.
	/// </summary>
	public enum LanePosition
	{
		FootPath_1 = 0,
		FootPath_2,
		Lane_Left,
		Lane_Middle,
		Lane_Right
	}
	/// <summary>
	/// Set on the first frame of a lane move, before the runner reaches the lane.
	/// </summary>
	public LanePosition CurrentLane = LanePosition.Lane_Middle;
	
		
	
	void OnDisable()
	{
		// Stops Calcuations, Freeze and UpdatePlayerDeadAction if they are running; InitiatePlayer
		// is what starts Calcuations again.
		StopAllCoroutines();
	}
	
	// Use this for initialization
	void Start ()
	{		
		CharController = GetComponent<CharacterController> ();
		
		// Every model starts hidden; the call below picks the selected one and loads its values
		// without showing it.
		for(int i=0; i<PlayerSet.Count;i++)
		{
			PlayerSet[i].SetActive(false);
		}
		
		
		if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android )		//mobile devices
		{
			IsGameRunningOnMobile = true;
		}
		else																											//testing on pc
		{
			IsGameRunningOnMobile = false;
		}
		
		// Loads speeds and lane x positions from the selected model's PlayerProp, so they are in
		// place before InitiatePlayer runs.
		ActivatePlayers(false);
		
		IsLoaded = true;
	}
	
	
	private bool IsGameRunningOnMobile = true;
	
	/// <summary>
	/// Used as the Lerp factor in CheckLane, scaled by deltaTime.
	/// </summary>
	private const float steeringSpeed = 7f;
	
	
	public int swipeLength = 20;
	
	
	[HideInInspector]
	public CharacterController CharController;
	
	
	/// <summary>
	/// These defaults are replaced by PlayerProp values in ActivatePlayers.
	/// </summary>
	public float StartSpeed 		= 20.0f;
	public float MoveSpeed 			= 10.0f;
	private float NextTopSpeed		= 22.0f;
	
	private float IncrementFactor	= 0.1f;	
	private float SpeedIncrementor 	= 2.0f;
	private float MaxSpeed 			= 25.0f;
	private float AccelerationRate 	= 1.0f;	
	
	/// <summary>
	/// MoveDir.y loses Gravity * deltaTime each frame and keeps its value across airborne frames.
	/// With JumpValue 8.35 the apex comes after about 8.35 / 20 = 0.42 s at roughly 8.35² / 40 ≈
	/// 1.74 units; TurboJumpValue 10 gives about 2.5 units.
	/// </summary>
	private float Gravity 			= 20.0f;
	private float JumpValue			= 8.35f;
	private float TurboJumpValue	= 10.0f;
	private float LaneJumpValue		= 5.0f;
	
	
	/// <summary>
	/// Lateral x targets for the five lanes, replaced in ActivatePlayers by the model's PlayerProp
	/// values.
	/// </summary>
	private float Player_Left_1 	= -1.8f;
	private float Player_Left_2 	= -3.7f;
	
	private float Player_Centre		=  0.1f;
	
	private float Player_Right_1	=  2.1f;
	private float Player_Right_2	=  3.9f;
	
	/// <summary>
	/// Arrival threshold used by CheckLane for every lane except the centre, which uses 0.001.
	/// </summary>
	private float Diff_Check		=  0.01f;
	
	
	/// <summary>
	/// Each lane has a moving state, which CheckLane acts on, and a _Stop state, which it ignores.
	/// The track-change methods treat both states as the same lane.
	/// </summary>
	public enum Position
	{
		Move_Left2_Stop = 0,
		Move_Left2,
		
		Move_Left1_Stop,
		Move_Left1,	
		
		Move_Centre,
		Move_Centre_Stop,
		
		Move_Right2_Stop,
		Move_Right2,
		
		Move_Right1_Stop,
		Move_Right1		
	};
	
	/// <summary>
	/// Prev_PositionStand holds the lane a move started from. CheckLane uses it to choose the sign
	/// of its distance test, and PlayerStumbled swaps the two values to send the runner back.
	/// </summary>
	Position PositionStand 			= Position.Move_Centre;
	Position Prev_PositionStand 	= Position.Move_Left1_Stop;
	
	
	/// <summary>
	/// Indexed by the selected player index, and an index past the end falls back to 0, so the list
	/// needs at least one entry.
	/// </summary>
	public List<GameObject> PlayerSet;
	public int Player_Index = 0;
	
	

	public Transform ParentGamePrefab;
	
	public GameObject mHitCoinEffect;
	
	
	public enum DeathType
	{
		DeathByObstacle = 0,
		DeathByChase = 1,
		DeathByDuckable = 2,
		DeathByJumpable = 3		
	}
	
	private DeathType Type;
	
	
	void ActivatePlayers(bool Activate)
	{
		// ActivatePlayers only shows or hides the model at this index; other entries keep their
		// current active state.
		Player_Index = PlayerManager.Instance.getSelectedIndex();
		
		if(Player_Index>=PlayerSet.Count)
			Player_Index= 0;		
		
		
		PlayerSet[Player_Index].SetActive(Activate);
		
		M_Anim_Manager = PlayerSet[Player_Index].GetComponent<AnimationManager>();
		
		mPlayerProps = PlayerSet[Player_Index].GetComponent<PlayerProp>();
		
		StartSpeed		= mPlayerProps.StartSpeed;
		MaxSpeed		= mPlayerProps.MaxSpeed;		
		SpeedIncrementor= mPlayerProps.SpeedIncrementor;
		
		// With StartSpeed 20 and SpeedIncrementor 2, MoveSpeed is 10 until Calcuations runs, which
		// sets it to NextTopSpeed 22.
		MoveSpeed 		= StartSpeed / 2.0f;
		NextTopSpeed	= StartSpeed + SpeedIncrementor;
		
		PlayerShadow	= mPlayerProps.Shadow;
		
		Player_Left_1	= mPlayerProps.Left_1;
		Player_Left_2 	= mPlayerProps.Left_2;
		Player_Centre 	= mPlayerProps.Centre;
		Player_Right_1 	= mPlayerProps.Right_1;
		Player_Right_2 	= mPlayerProps.Right_2;
	}
	
	
	
	
	private Vector3 DeathPosition;
	/// <summary>
	/// Set by any key press and cleared once a direction key is acted on, so a held key gives one
	/// action per press.
	/// </summary>
	private bool ActiveInput = false;
	[HideInInspector]
	public  bool KeyInput 					= false;
	private Vector2 InputTouchPos;
	
	/// <summary>
	/// Zeroed on grounded frames only, so while airborne the vertical speed keeps building up from
	/// jump and gravity.
	/// </summary>
	private Vector3 MoveDir;

	public enum DirectionInput
	{
		Null,
		Left,
		Right,
		Up,
		Down
	}
	/// <summary>
	/// A one-frame command: MoveForward resets it to Null after every frame, so MovePlayer_Up and
	/// MovePlayer_Down take effect in the next MoveForward only.
	/// </summary>
	private DirectionInput DirectInput = DirectionInput.Null;
	
	private Vector3 Direction = Vector3.zero;	
	public bool isRoll = false;
	public bool isJump = false;
	public bool isBarSlide = false;
    /// <summary>
    /// True while a lane change is in progress. It blocks keyboard direction input and turns
    /// obstacle hits into stumbles.
    /// </summary>
    private bool CheckSideCollision 		= false;
	
	private float CountDelayInput 			= 0.0f;
	
	
	private AnimationManager M_Anim_Manager;
	
	private bool IsPlayerAlive 				= false;
	
	private bool IsGameOverProcedureOn		= false;
	
	public static bool IsLowMemory;
	
	

	/// <summary>
	/// VulnerableTime marks when this state began; UpdateVulnerability clears it through
	/// CancelChase 5 seconds later.
	/// </summary>
	public  bool IsPlayerVulnerable			= false;
	private float VulnerableTime			= 0.0f;
	
	/// <summary>
	/// Counts scaled time in Calcuations, so a slowed timeScale also delays the next speed step.
	/// </summary>
	private float SpeedIncrementTimer 		= 0.0f;
	
	
	
	public bool PlayerAlive()
	{
		return IsPlayerAlive;
	}
	
	/// <summary>
	/// Shows the model, opens the vulnerable window, marks the runner alive and starts Calcuations.
	/// Update does nothing until IsPlayerAlive is set here.
	/// </summary>
	public void InitiatePlayer()
	{
		ActivatePlayers(true);
		
		IsPlayerVulnerable = true;
		VulnerableTime = Time.time;
		IsPlayerAlive = true;		
		GameManager.Instance.IsPlayerRunning = true;
		IsGameOverProcedureOn = false;
		
		M_Anim_Manager.animationState = M_Anim_Manager.StartAnimation;
		
		
		IsLowMemory = PluginManager.Instance.isLowRam();		
		
		StartCoroutine(Calcuations());
	}
	
	
	/// <summary>
	/// The check keeps a second death coroutine from starting while the game-over screen is already
	/// up.
	/// </summary>
	public void ShowGameOverScreen()
	{			
		if(GameOver_Controller.Instance.isGameOverScreenVisible())
		{
			Debug.Log("Gamer Over Screen Visible Already");
			return;
		}
		StartCoroutine(UpdatePlayerDeadAction());
	}

	
	// Update is called once per frame
	void Update ()
	{
		if(IsPlayerAlive == false)
			return;
		
		// Input runs first so DirectInput is set before MoveForward reads it in the same frame.
		// CheckLane then moves x directly, and MoveForward applies the forward and vertical
		// motion.
		KeyInput_Func();
		CheckLane();
		MoveForward();
	
	}
	
	void LateUpdate ()
	{
		if(IsPlayerAlive == false)
			return;
		
		// Runs after Update's move, so the shadow matches this frame's grounded state.
		ShowShadowQuad();		
	}
	
	/// <summary>
	/// Records the death spot for Reset_CO and sinks the body at 1 unit per second until it is
	/// grounded. It then waits 1.5 s of scaled time before starting the restart chance.
	/// </summary>
	IEnumerator UpdatePlayerDeadAction()
	{
		DeathPosition 	 = transform.position;		
		
		while (!CharController.isGrounded)
		{
			 CharController.Move (Vector3.down * Time.deltaTime);
			 yield return null;
		}
							
		yield return new WaitForSeconds(1.5f);
		
		
		
		RestartChance_Controller.Instance.InitiateRestartChance();		
	}
	
	/// <summary>
	/// The runner stays vulnerable for 5 seconds after VulnerableTime.
	/// </summary>
	void UpdateVulnerability()
	{
		if(Time.time > VulnerableTime + 5.0f)
		{
			CancelChase();
		}
	}
	
	public void CancelChase()
	{
		if(IsPlayerVulnerable)
		{			
			IsPlayerVulnerable = false;		
		}
	}
	
	/// <summary>
	/// Only the five moving states do anything. The sign of each distance follows the direction of
	/// travel, so the test ends the move when the runner is within the threshold of the lane or has
	/// passed it. With the Lerp factor 7/60 at 60 fps, a 1.9-unit move reaches 0.01 in about 42
	/// frames and 0.001 in about 61.
	/// </summary>
	void CheckLane()
	{
		switch(PositionStand)
		{
			case Position.Move_Left2:
			
			CurrentLane = LanePosition.FootPath_1;
			
			float Diff = transform.position.x-Player_Left_2;				
			if(Diff < Diff_Check)
			{	
				Direction = Vector3.zero;
				CheckSideCollision = false;
				PositionStand = Position.Move_Left2_Stop;
			}
			
			// Lerp moves steeringSpeed (7) * deltaTime of the remaining gap each frame. At 60 fps that is about
			// 11% per frame, so the runner only ever approaches the lane. The threshold check
			// above is what ends the move state.
			transform.position 		= Vector3.Lerp(transform.position,new Vector3(Player_Left_2,transform.position.y,transform.position.z),steeringSpeed * Time.deltaTime);	
			break;
			
			
			case Position.Move_Left1:
			
			CurrentLane = LanePosition.Lane_Left;
			
			float Diff1 = 0;
			
			// Left1 can be reached from the centre, moving toward lower x, or from Left2, moving
			// toward higher x. Example: Left_1 = -1.8 approached from x = 0.1 gives Diff1 = 1.9,
			// and the move ends once x < -1.79.
			if(Prev_PositionStand == Position.Move_Centre || Prev_PositionStand == Position.Move_Centre_Stop)
			{
				Diff1 = transform.position.x -Player_Left_1;
			}
			else
			{
				Diff1 = Player_Left_1 - transform.position.x;
			}
			
			if(Diff1 < Diff_Check)
			{
				Direction = Vector3.zero;
				CheckSideCollision = false;				
				PositionStand = Position.Move_Left1_Stop;
			}
			
			transform.position 		= Vector3.Lerp(transform.position,new Vector3(Player_Left_1,transform.position.y,transform.position.z),steeringSpeed * Time.deltaTime);
			break;
		
			
			case Position.Move_Centre:
			
			CurrentLane = LanePosition.Lane_Middle;
			
			float Diff2 = 0;
			if(Prev_PositionStand == Position.Move_Right1 || Prev_PositionStand == Position.Move_Right1_Stop)
			{
				Diff2 = transform.position.x - Player_Centre;
			}
			else
			{
				Diff2 = Player_Centre - transform.position.x;
			}
			
			// The centre lane uses a threshold ten times tighter than Diff_Check, so arriving
			// there takes more frames.
			if(Diff2 < 0.001f)
			{	
				Direction = Vector3.zero;
				CheckSideCollision = false;				
				PositionStand = Position.Move_Centre_Stop;
			}
			
			transform.position 		= Vector3.Lerp(transform.position,new Vector3(Player_Centre,transform.position.y,transform.position.z),steeringSpeed * Time.deltaTime);
			break;
		
			
			case Position.Move_Right1:
			
			CurrentLane = LanePosition.Lane_Right;
			
			float Diff3 = 0;
			if(Prev_PositionStand == Position.Move_Right2 || Prev_PositionStand == Position.Move_Right2_Stop)
			{
				Diff3 = transform.position.x-Player_Right_1;
			}
			else
			{
				Diff3 = Player_Right_1-transform.position.x;
			}
			
			if(Diff3 < Diff_Check)
			{
				Direction = Vector3.zero;
				CheckSideCollision = false;					
				PositionStand = Position.Move_Right1_Stop;
			}
			
			transform.position 		= Vector3.Lerp(transform.position,new Vector3(Player_Right_1,transform.position.y,transform.position.z),steeringSpeed * Time.deltaTime);
			break;
		
			
			case Position.Move_Right2:
			
			CurrentLane = LanePosition.FootPath_2;
			
			// Right2 is only reached from Right1, so the runner always approaches it from lower x.
			float Diff4 = Player_Right_2-transform.position.x;
			if(Diff4 < Diff_Check)
			{
				Direction = Vector3.zero;
				CheckSideCollision = false;					
				PositionStand = Position.Move_Right2_Stop;
			}
			
			transform.position 		= Vector3.Lerp(transform.position,new Vector3(Player_Right_2,transform.position.y,transform.position.z),steeringSpeed * Time.deltaTime);
			break;
			
			default:
			break;
		}
	}
	
	
	
	/// <summary>
	/// Runs once per frame while the runner is alive and ends on death. MoveSpeed is set from
	/// NextTopSpeed every frame, so any other write to MoveSpeed lasts one frame at most.
	/// </summary>
	IEnumerator Calcuations()
	{
		while(true)
		{
			if(IsPlayerAlive == false)
			{
				break;
			}
			
			
			if(FreezeTime)
			{
				// Adds 0.01 per frame, so a 0.3 freeze returns to 1.0 after about 70 frames, when
				// the music pitch is also restored.
				Time.timeScale += 0.01f;		
				
				if(Time.timeScale >= 1.0f)
				{	
					
					Time.timeScale = 1.0f;
					FreezeTime = false;
					MusicManager.Instance.SetAudioPitch(1.0f);
				}
			}
			
						
			// Every 50 s of scaled time NextTopSpeed rises by SpeedIncrementor, capped at
			// MaxSpeed. Example: start 20, step 2, max 25 gives 22, then 24 after 50 s, then 25
			// after 100 s, because 26 is clamped.
			if(NextTopSpeed < MaxSpeed)
			{
				SpeedIncrementTimer += Time.deltaTime;
				
				if(SpeedIncrementTimer > 50.0f)
				{					
					SpeedIncrementTimer = 0.0f;		
					NextTopSpeed 		= NextTopSpeed + SpeedIncrementor;
					
					if(NextTopSpeed > MaxSpeed)
					{
						NextTopSpeed = MaxSpeed;						
					}	
				}
			}
			MoveSpeed = NextTopSpeed;			
					
			yield return null;
		}
	}
	
	/// <summary>
	/// On grounded frames vertical motion is rebuilt from zero, and Up jumps while Down starts a
	/// roll. In the air, Up can queue a jump for landing and Down forces a fast drop.
	/// </summary>
	void MoveForward()
	{			
	    if (CharController.isGrounded) 
		{	
			SoundManager.Instance.ResetCoinPitch();		
			
			MoveDir 				= Vector3.zero;
			
			
			// A queued MakePlayerJumpAgain jumps on the first grounded frame and also counts
			// toward missions.
			if(DirectInput == DirectionInput.Up || MakePlayerJumpAgain == true)
			{
				Jump();
				Mgr_Missions.Instance.UpdateJumpCount();
				SoundManager.Instance.Play_JumpSound();
			}
			else
			{
				isJump = false;
			}			
			
			if(DirectInput == DirectionInput.Down)
			{
				M_Anim_Manager.animationState = M_Anim_Manager.Roll;
				
				Mgr_Missions.Instance.UpdateRollCount();
			}		
		}	
		else
		{
			if(DirectInput == DirectionInput.Up)
			{
				// The queued jump is kept only if the animation manager reports it is ready.
				MakePlayerJumpAgain = M_Anim_Manager.isReadyForAnotherJumpAnimation();
			}
			
			if(DirectInput == DirectionInput.Down)
			{
				QuickGround();
			}		
		}
	 
	 
		// z is cleared before the forward speed is added, so forward speed never builds up across
		// airborne frames while y does.
		MoveDir.z = 0;		
		MoveDir   += transform.TransformDirection(Vector3.forward * MoveSpeed);
	 
		
	    // Gravity is applied on grounded frames too, which keeps a small downward move that
	    // CharacterController needs to keep reporting isGrounded.
	    MoveDir.y -= Gravity * Time.deltaTime;
	
		
	    CharController.Move ((MoveDir + Direction) * Time.deltaTime);	

		// Clears the input so one key press or external call acts on one frame only.
		DirectInput = DirectionInput.Null;
	}
	
	/// <summary>
	/// Plays stumble feedback and counts the stumble; the lane reversal itself happens in
	/// PlayerStumbled.
	/// </summary>
	void SumbledIntoAutomobile()
	{
		if(mPlayerProps.StumbleBangFx)
			mPlayerProps.StumbleBangFx.Play();
		
		
		Mgr_Missions.Instance.UpdateStumbleCount();		
		
		SoundManager.Instance.Play_StumbleSound();		
		Camera_Controller.Instance.ActiveShake();
		PluginManager.Instance.PerformVibrate ();		
	}

	/// <summary>
	/// isBarSlide is cleared again by any lane change.
	/// </summary>
	public void PlayBarSlideAnimation()
	{
		isBarSlide = true;		
		M_Anim_Manager.animationState = M_Anim_Manager.Bar_Slide;	
	} 
	
	public void PlayRunSlideAnimation()
	{
		isBarSlide = false;		
		M_Anim_Manager.animationState = M_Anim_Manager.Run;	
	}	
	
	
	
	/// <summary>
	/// Buffered jump request set in mid-air and used by MoveForward on landing.
	/// </summary>
	bool MakePlayerJumpAgain 	= false;
	
	/// <summary>
	/// Called from MoveForward just after MoveDir is zeroed, so the upward speed starts at exactly
	/// JumpValue or TurboJumpValue.
	/// </summary>
	void Jump()
    {
		MakePlayerJumpAgain = false;		
		
		M_Anim_Manager.animationState = M_Anim_Manager.Jump;			
		
        if(PowerUp_Manager.Instance.TurboActive)
		{
			MoveDir.y += TurboJumpValue;		
		}
		else
		{
			MoveDir.y += JumpValue;
		}		
		
		isJump = true;
    }
	
	
	bool StumbleInProgress 		= false;
	/// <summary>
	/// Set by Freeze, cleared when Calcuations brings timeScale back to 1 or by CancelFreezeTime.
	/// </summary>
	bool FreezeTime 			= false;
	
	void QuickGround()
	{
		if(FreezeTime)
		{
			CancelFreezeTime();
		}
		
		M_Anim_Manager.animationState = M_Anim_Manager.JumpDownAndSlide;
		// Takes 2 × 8.35 = 16.7 off the vertical speed at once, so the runner drops fast.
		MoveDir.y -= (JumpValue * 2.0f);
	}
		
		
	/// <summary>
	/// Uses GetComponent every frame; the shadow shows only while the runner is grounded.
	/// </summary>
	void ShowShadowQuad()
	{
		if(PlayerShadow)
		{
			PlayerShadow.GetComponent<MeshRenderer>().enabled = CharController.isGrounded;
		}
	}
	
	public Vector3 getPlayerPostion()
	{
		return CharController.transform.position;
	}
	
	
	
	public void ActivatePowerShield(bool active)
	{
		if(mPlayerProps.ShieldFx)
			mPlayerProps.ShieldFx.SetActive(active);		
	}
	

	private GameObject PlayerShadow;
	PlayerProp mPlayerProps;
	
	/// <summary>
	/// Music pitch drops to 0.6 while time is slowed and is set back to 1.0 when the freeze ends.
	/// </summary>
	IEnumerator Freeze()
	{
		FreezeTime = true;
		// Time is slowed to 0.3 here. Calcuations raises it back to 1 gradually, and QuickGround
		// can end it early.
		Time.timeScale = 0.3f;
		
		if(mPlayerProps.JumpZapFx)
			mPlayerProps.JumpZapFx.Play();
		
		MusicManager.Instance.SetAudioPitch(0.6f);
		
		yield return new WaitForSeconds(0.5f);
	}
	
	/// <summary>
	/// Restores time and pitch at once instead of waiting for the gradual thaw in Calcuations.
	/// </summary>
	void CancelFreezeTime()
	{
		FreezeTime = false;
		MusicManager.Instance.SetAudioPitch(1.0f);
		
		if(Time.timeScale != 1.0f)
		{		
			Time.timeScale = 1.0f;
		}
	}
	
	
	/// <summary>
	/// During a jump animation it adds another upward impulse and slows time; otherwise it queues
	/// an Up for the next MoveForward.
	/// </summary>
	public void FreezeAndShowCameraRotation ()
	{
		if(M_Anim_Manager.isJumpAnimation())
		{
			JumpForStunt();			
			StartCoroutine(Freeze());
		}
		else
		{					
			MovePlayer_Up();
		}						
	}
	
	
	public bool FastRunActive;
	
	/// <summary>
	/// Adds the jump impulse at once and also leaves Up set. If MoveForward then runs while still
	/// grounded, it zeroes MoveDir and jumps again from that Up.
	/// </summary>
	public void MakePlayerJump()
	{		
		DirectInput = DirectionInput.Up;
		
		Jump();
	}
	
	
	/// <summary>
	/// Unlike Jump, this keeps the current animation and leaves MakePlayerJumpAgain unchanged.
	/// </summary>
	private void JumpForStunt()
    {
        if(PowerUp_Manager.Instance.TurboActive)
		{
			MoveDir.y += TurboJumpValue;		
		}
		else
		{		
			MoveDir.y += JumpValue;
		}
		
		isJump = true;
    }
	
	
	
	//Public so that raycast collisions can kill the player
	public void KillPlayer (DeathType DT, Transform Obstacle)
	{
		// Both guards make repeated hits after death do nothing.
		if(IsPlayerAlive == false)
		{
			return;
		}
		
		if(IsGameOverProcedureOn == true)
		{
			return;
		}
		
		
		Type = DT;
		
		
		// An active shield absorbs the hit and the runner stays alive; continuing is left to
		// Continue_Manager.
		if(PowerUp_Manager.Instance.ShieldActive)
		{			
			ActivatePowerShield(false);
			Continue_Manager.Instance.ContinueByShield();
		}
		else
		{
			if(Obstacle && Obstacle.parent)
			{
				Debug.Log("Kill Obstacle.parent : " + Obstacle.parent.name);
			}
			IsGameOverProcedureOn = true;
			
			IsPlayerAlive = false;
			GameManager.Instance.IsPlayerRunning = false;
			
			Vector3 AdjustPos 	 = transform.position;
			
			SoundManager.Instance.Play_HitDeathSound();
			
			
			
			// The body is moved back along z, 1.5 for duck or jump obstacles and 2.0 for the rest,
			// and 0.2 to the left in both cases.
			if(DT == DeathType.DeathByDuckable || DT == DeathType.DeathByJumpable)
			{
				AdjustPos.z -= 1.5f;
				AdjustPos.x -= 0.2f;
				M_Anim_Manager.animationState = M_Anim_Manager.DeadFallDown;		
			}
			else
			{
				AdjustPos.z -= 2.0f;
				AdjustPos.x -= 0.2f;
				M_Anim_Manager.animationState = M_Anim_Manager.DeadStuck;				
			}		
					
			transform.position = AdjustPos;
			
			// Obstacle must not be null on this path. Its parent becomes the runner's parent, so
			// the body moves with the obstacle group.
			transform.parent = Obstacle.parent;
			
			ShowGameOverScreen();	
		}
	} 
	
	/// <summary>
	/// Climbs parents until reaching a child of ParentGamePrefab or a root object, then deactivates
	/// that object. A coin inside a group under ParentGamePrefab therefore hides the whole group.
	/// </summary>
	void ClearParentObject(Transform myObject)
	{
		if(myObject.parent!=null && myObject.parent != ParentGamePrefab)
		{	
			ClearParentObject(myObject.parent);
		}
		else{
			myObject.gameObject.SetActive(false);
		}		
	}
	
	/// <summary>
	/// The sphere is centred on the runner, so it clears behind as well as ahead. Duckable
	/// obstacles are hidden alone, not by their group.
	/// </summary>
	public void ClearObstaclesInFront(float Radius)
	{	
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, Radius);
        for (int i = 0; i < hitColliders.Length; i++)
		{
		    if(hitColliders[i].gameObject.tag == "Destroyable" ||
			   hitColliders[i].gameObject.tag == "Coin" ||
			   hitColliders[i].gameObject.tag == "Star" ||
			   hitColliders[i].gameObject.tag == "PowerUp_Pick") 
			{
				ClearParentObject(hitColliders[i].transform);
			}
			else if(hitColliders[i].gameObject.tag == "OBC_Duckable")
			{
				hitColliders[i].gameObject.SetActive(false);
			}				
		}		
	}	
	
	public void ShowCoinHit()
	{		
	}
	
	
	public void PlayerStumbled(Transform obstacle)
	{
		if(IsPlayerAlive == false)
		{
			return;
		}
		
		if(IsGameOverProcedureOn == true)
		{
			Debug.Log("IsGameOverProcedureOn is On");
			return;
		}
		
		// Swapping sends the runner back toward the lane it left; CheckLane then picks the correct
		// sign from the swapped Prev value.
		Position _tempPosition = Prev_PositionStand;
		Prev_PositionStand = PositionStand;
		PositionStand = _tempPosition;
			
		SumbledIntoAutomobile();
	}
	
	void OnTriggerEnter (Collider Target)
	{
		if(IsPlayerAlive == false)
			return;
		
		// Coins, stars and power-ups are hidden on contact. Anything else counts only if it has an
		// Obstacle_Controller.
		if (Target.gameObject.tag == "Coin")
		{
			GameManager.Instance.UpdateCoinCount();
			SoundManager.Instance.Play_CoinSound(true);
			Target.gameObject.SetActive(false);
		}
		else if (Target.gameObject.tag == "Star")
		{
			GameManager.Instance.UpdateStarCount();
			Target.gameObject.SetActive(false);
		}
		else if (Target.gameObject.tag == "PowerUp_Pick")
		{
			PowerUp_Manager.Instance.ActivatePowerUp();
			Target.gameObject.SetActive(false);
		}
		else
		{
			Obstacle_Controller OBC = Target.GetComponent<Obstacle_Controller>();
			if(OBC == null)
				return;
			
			// A hit while a lateral move is in progress is a stumble back to the lane it came from.
			if(CheckSideCollision)
			{
				PlayerStumbled(Target.transform);
			}
			else if(OBC.OBC_Type == Obstacle_Controller.ObstacleType.Duckable)
			{
				// A roll passes under duckable obstacles and a jump passes over jumpable ones;
				// other obstacles always kill unless a shield is active.
				if(!isRoll)
					KillPlayer(DeathType.DeathByDuckable, Target.transform);
			}
			else if(OBC.OBC_Type == Obstacle_Controller.ObstacleType.Jumpable)
			{
				if(!isJump)
					KillPlayer(DeathType.DeathByJumpable, Target.transform);
			}
			else
			{
				KillPlayer(DeathType.DeathByObstacle, Target.transform);
			}
		}
	}
	
	
	
	//For the plays when player switches to CO of 1st Player	
	
	public void Reset_SO()
	{
		// Hides the model, returns the runner to a fixed spawn point and resets speeds. The runner
		// stays dead until InitiatePlayer is called.
		StopAllCoroutines();		
		IsPlayerAlive = false;
		GameManager.Instance.IsPlayerRunning = false;
		transform.parent = null;
		ActivatePlayers(false);			
		transform.position	 = new Vector3 (0, 3, -28.5f);		
		M_Anim_Manager.Reset_SO();		
		PositionStand		= Position.Move_Centre;
		Prev_PositionStand	= Position.Move_Left1_Stop;		
		MoveSpeed 			= StartSpeed / 2.0f;		
		NextTopSpeed		= StartSpeed + SpeedIncrementor;
		IsPlayerVulnerable = false;
		FastRunActive = false;
	}
	
	
	public void Reset_CO()
	{
		StopAllCoroutines();
		transform.parent = null;
		M_Anim_Manager.Reset_CO();
		// The continue restarts from the death spot with x = 0, and the Move_Centre state then
		// lerps the runner to Player_Centre.
		DeathPosition.x = 0.0f;
		transform.position = DeathPosition;
		
		PositionStand		= Position.Move_Centre;
		Prev_PositionStand	= Position.Move_Left1_Stop;
		
		IsPlayerAlive = true;
		IsPlayerVulnerable = true;
		VulnerableTime = Time.time;
		FastRunActive = false;
	}
	
	void KeyInput_Func()
	{
		// Left takes priority over right, then up, then down, when several keys are held.
		if(Input.anyKeyDown)
		{
			ActiveInput = true;
		}
		
		if(ActiveInput && !CheckSideCollision)
		{			
			if (Input.GetKey ("a") || Input.GetKey (KeyCode.LeftArrow)) 
			{
				ActiveInput = false;
				MovePlayer_ToLeftTrack();
			} 
			else if (Input.GetKey ("d")|| Input.GetKey (KeyCode.RightArrow)) 
			{
				ActiveInput = false;
				MovePlayer_ToRightTrack();
			}	
			else if (Input.GetKey ("w")|| Input.GetKey (KeyCode.UpArrow)) 
			{						
				DirectInput = DirectionInput.Up;
				ActiveInput = false;
			}
			else if (Input.GetKey ("s")|| Input.GetKey (KeyCode.DownArrow)) 
			{			
				DirectInput = DirectionInput.Down;
				ActiveInput = false;
			}			
		}
		else if(ActiveInput)
		{
			// While a lane change blocks a pending key press, DirectInput is forced to Null. This
			// also drops an Up or Down set by other callers before this Update.
			DirectInput = DirectionInput.Null;
		}		
	}
	
	
	/// <summary>
	/// Targets the next lane to the left from either the moving or the stopped state of the current
	/// lane. At Left2 only Prev changes and no move starts.
	/// </summary>
	public void MovePlayer_ToLeftTrack()
	{
		if(PositionStand == Position.Move_Right2_Stop || PositionStand == Position.Move_Right2)
		{
			Prev_PositionStand	= Position.Move_Right2;	
			PositionStand 		= Position.Move_Right1;
		}
		
		else if(PositionStand == Position.Move_Right1_Stop || PositionStand == Position.Move_Right1)
		{			
			Prev_PositionStand	= Position.Move_Right1;
			PositionStand 		= Position.Move_Centre;
		}		
				
		else if(PositionStand == Position.Move_Centre_Stop || PositionStand == Position.Move_Centre)
		{
			Prev_PositionStand	= Position.Move_Centre;	
			PositionStand 		= Position.Move_Left1;
		}
		
		else if(PositionStand == Position.Move_Left1_Stop  || PositionStand == Position.Move_Left1)
		{
			Prev_PositionStand	= Position.Move_Left1;
			PositionStand 		= Position.Move_Left2;			
		}
		
		else if(PositionStand == Position.Move_Left2_Stop || PositionStand == Position.Move_Left2)
		{	
			// PositionStand stays at Left2 here, so CheckLane keeps approaching the same lane.
			Prev_PositionStand	= Position.Move_Left1;
		}
		// A lane change is in progress until CheckLane reaches the lane; none starts at the outermost lane.
		CheckSideCollision = (PositionStand != Position.Move_Left2_Stop);
		
		// A lane change ends a bar slide, and the Run animation returns only when time is not
		// frozen.
		if(isBarSlide)
		{
			if(FreezeTime)
			{
				isBarSlide = false;
			}
			else
			{
				isBarSlide = false;
				M_Anim_Manager.animationState = M_Anim_Manager.Run;
			}
		}		
	}
	
	
	/// <summary>
	/// Mirror of MovePlayer_ToLeftTrack: it steps one lane right and does nothing further at
	/// Right2.
	/// </summary>
	public void MovePlayer_ToRightTrack()
	{
		if(PositionStand == Position.Move_Left2_Stop ||  PositionStand == Position.Move_Left2)
		{
			Prev_PositionStand	= Position.Move_Left2;
			PositionStand 		= Position.Move_Left1;
		}
		
		else if(PositionStand == Position.Move_Left1_Stop || PositionStand == Position.Move_Left1)
		{			
			Prev_PositionStand	= Position.Move_Left1;
			PositionStand 		= Position.Move_Centre;
		}
		
		else if(PositionStand == Position.Move_Centre_Stop || PositionStand == Position.Move_Centre)
		{
			Prev_PositionStand	= Position.Move_Centre;
			PositionStand 		= Position.Move_Right1;
		}		
	
		else if(PositionStand == Position.Move_Right1_Stop || PositionStand == Position.Move_Right1)
		{
			Prev_PositionStand	= Position.Move_Right1;
			PositionStand 		= Position.Move_Right2;
		}
		
		else if(PositionStand == Position.Move_Right2_Stop || PositionStand == Position.Move_Right2)
		{			
			Prev_PositionStand	= Position.Move_Right1;
		}
		// A lane change is in progress until CheckLane reaches the lane; none starts at the outermost lane.
		CheckSideCollision = (PositionStand != Position.Move_Right2_Stop);
		
		// Same bar-slide handling as MovePlayer_ToLeftTrack.
		if(isBarSlide)
		{
			if(FreezeTime)
			{
				isBarSlide = false;
			}
			else
			{
				isBarSlide = false;
				M_Anim_Manager.animationState = M_Anim_Manager.Run;
			}
		}		
	}
	
	

	/// <summary>
	/// Queued for the next MoveForward: a roll on the ground or a fast drop in the air.
	/// </summary>
	public void MovePlayer_Down()
	{		
		DirectInput = DirectionInput.Down;
	}
	
	/// <summary>
	/// Queued for the next MoveForward: a jump on the ground or a buffered jump in the air.
	/// </summary>
	public void MovePlayer_Up()
	{			
		DirectInput = DirectionInput.Up;
	}
}
