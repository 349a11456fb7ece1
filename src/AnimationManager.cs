/*
 * Drives the runner's legacy Animation component through a state delegate. Each frame Update calls
 * whatever method animationState holds. Those methods play a clip and, once its normalizedTime
 * passes a threshold, switch the delegate to the next state, usually Run. After each jump or slide
 * finishes, the next clip is picked at random from its set. The isRoll and isBarSlide flags on the
 * parent's Player_Controller are kept in step with the clips. A death clip plays only once, the
 * star objects appear a quarter second later, and both resets clear that and return to Run.
 */
using UnityEngine;

[AddComponentMenu ("Scripts/Player Scripts/Animation Manager")]
public class AnimationManager : MonoBehaviour 
{
	public delegate	void	AnimationHandle ();
	
	[System.Serializable]
	public class AnimationSet
	{
		public AnimationClip	animation		= null;
		public	float			speedAnimation	= 1;
	}
	
	public	float				MaxRunSpeed;
	
	public	AnimationSet		StartAnim;
	public	AnimationSet		RunStraight;
	
	public	AnimationSet		JumpUp_1;
	public	AnimationSet		JumpUp_2;
	public	AnimationSet		JumpUp_3;
	public	AnimationSet		JumpUp_4;
	public	AnimationSet		JumpTo_SlideDown;
	
	public	AnimationSet		SlideDown_1;
	public	AnimationSet		SlideDown_2;
	public	AnimationSet		SlideDown_3;
	
	public	AnimationSet		BarSlide;
	
	public	AnimationSet		DeadHit;
	public	AnimationSet		DeadFall;
	public GameObject[]			StartOnFall;
	
	
	public	AnimationHandle		animationState	= null;
	
	private Player_Controller	PLC;
	
	private	float				speed_Run;
	
	private	float				StartUp_RunSpeed;
	
	private	string				Current_Jump_Anim_Name;
	private	string				Current_Slide_Anim_Name;

	
	void Start () 
	{
		showStarOnFall(false);

		// Requires a Player_Controller on the parent. StartSpeed becomes the baseline that run
		// playback speed is scaled against.
		PLC = transform.parent.GetComponent<Player_Controller>();
		StartUp_RunSpeed = PLC.StartSpeed;		
		animationState = StartAnimation;
		
		// Seeds both clip names so that Update, Roll and the jump queries can index animation[...]
		// before any jump or slide has happened.
		Current_Slide_Anim_Name = SlideDown_1.animation.name;
		Current_Jump_Anim_Name = JumpUp_1.animation.name;
	}
	#region DYNAMIC ANIMATIONS
	
	void Update ()
	{
		if (animationState != null)
		{
			animationState();
		}
		// isRoll is cleared whenever the current slide clip is not playing, so it follows the clip
		// even when the state changes by another route.
		if (!animation.IsPlaying(Current_Slide_Anim_Name))
		{
			PLC.isRoll = false;
		}
	}
	
	public void StartAnimation()
	{
		// Runs every frame while in this state. Play does not rewind a clip that is already
		// playing, so the start clip advances until it passes 90% and the state becomes Run.
		animation.Play(StartAnim.animation.name);
		if (animation[StartAnim.animation.name].normalizedTime > 0.9f)
		{
			animationState = Run;
			
		}
		animation[StartAnim.animation.name].speed = StartAnim.speedAnimation;
		
	}
	
	public void Run()
	{
		PLC.isRoll = false;
		animation.Play(RunStraight.animation.name);
		// Playback speed scales with how far MoveSpeed has risen above StartSpeed. For example,
		// MoveSpeed 30, StartSpeed 20 and speedAnimation 1 give 1.5, which MaxRunSpeed 1.4 would
		// cap to 1.4.
		if (PLC.MoveSpeed / StartUp_RunSpeed * RunStraight.speedAnimation < MaxRunSpeed)
		{
			speed_Run = PLC.MoveSpeed / StartUp_RunSpeed * RunStraight.speedAnimation;
		}
		else
		{
			speed_Run = MaxRunSpeed;
		}
		animation[RunStraight.animation.name].speed = speed_Run;
	}
	
	public void Jump()
	{
		PLC.isRoll = false;
		animation.Play(Current_Jump_Anim_Name);
		
		// Jump plays its clip once, then hands per-frame polling to WaitForJumpToFinish.
		animationState = WaitForJumpToFinish;
	}
	
	private void WaitForJumpToFinish()
	{
		// Past 92% the state returns to Run and a new jump clip is drawn. The draw can pick the
		// same clip again.
		if (animation[Current_Jump_Anim_Name].normalizedTime > 0.92f)
		{
			animationState = Run;
			changeJumpAnim();
		}
	}
	
	public bool isReadyForAnotherJumpAnimation ()
	{
		// Reports true once the current jump clip is past 30%, which is a lower bar than the 92%
		// used to end the jump.
		if (animation[Current_Jump_Anim_Name].normalizedTime > 0.3f)
		{
			return true;
		}
		return false;
	}
	
	public bool isJumpAnimation()
	{
		if (animation[Current_Jump_Anim_Name].normalizedTime > 0.05f)
		{
			return true;
		}
		return false;
	}
	
	public void JumpDownAndSlide ()
	{
		// Swaps in the jump-to-slide clip for this one roll only. WaitForRollToFinish later
		// replaces it with one of the three plain slides.
		Current_Slide_Anim_Name = JumpTo_SlideDown.animation.name;
		Roll();
	}
	
	public void changeJumpAnim()
	{
		// The integer form of Random.Range excludes its upper bound, so values 0 to 3 map onto the
		// four jump clips equally often.
		int randVal = Random.Range(0,4);
		
		if (randVal == 0)
		{
			Current_Jump_Anim_Name = JumpUp_1.animation.name;
		}
		else if (randVal == 1)
		{
			Current_Jump_Anim_Name = JumpUp_2.animation.name;
		}
		else if (randVal == 2)
		{
			Current_Jump_Anim_Name = JumpUp_3.animation.name;
		}
		else
		{
			Current_Jump_Anim_Name = JumpUp_4.animation.name;
		}
		
	}

	
	
	public void DoNothing()
	{
	}
	
	public void TurnLeft()
	{
		animationState  = Run;
	}
	
	public void TurnRight()
	{
		animationState  = Run;
	}
	
	public void Roll()
	{
		PLC.isRoll = true;
		// A slide already past halfway is stopped, which rewinds it. Play then restarts it from
		// the beginning instead of letting it continue.
		if(animation[Current_Slide_Anim_Name].normalizedTime > 0.5f)
		{
			animation.Stop();
		}
		animation.Play(Current_Slide_Anim_Name);

		
		animationState = WaitForRollToFinish;
	}
	
	private void WaitForRollToFinish ()
	{
		// The roll ends at 80%, earlier than the other clips' thresholds. It clears isRoll,
		// returns to Run and draws a new slide clip.
		if (animation[Current_Slide_Anim_Name].normalizedTime > 0.8f)
		{
			PLC.isRoll = false;
			animationState = Run;
			
			changeRollAnim();
		}
	}
	
	public void Bar_Slide()
	{
		PLC.isRoll = false;
		animation.Play(BarSlide.animation.name);
		animationState = WaitForSlideToFinish;
	}
	
	private void WaitForSlideToFinish()
	{
		// Only this state clears isBarSlide. Bar_Slide itself clears isRoll, not isBarSlide.
		if (animation[BarSlide.animation.name].normalizedTime > 0.9f)
		{
			PLC.isBarSlide = false;
			animationState = Run;
		}
	}
	
	private void changeRollAnim()
	{
		int randVal = Random.Range(0,3);
		
		if (randVal == 0)
		{
			Current_Slide_Anim_Name = SlideDown_1.animation.name;
		}
		else if (randVal == 1)
		{
			Current_Slide_Anim_Name = SlideDown_2.animation.name;
		}
		else
		{
			Current_Slide_Anim_Name = SlideDown_3.animation.name;
		}
		
	}
	#endregion
	
	#region DEAD ANIMATIONS
	/// <summary>
	/// Guards both death methods, so only the first one called plays its clip. Both reset methods
	/// clear it.
	/// </summary>
	private bool	DeadPlayed = false;
	public void DeadStuck()
	{
		if(!DeadPlayed)
		{
			animation.Play(DeadHit.animation.name);
			DeadPlayed = true;
			
			// OnFall stars are enabled after a quarter second
			this.Invoke("ShowStarsOnFall",0.25f);
		}
	}
	
	public void DeadFallDown()
	{
		if(!DeadPlayed)
		{
			// The speed is applied before Play so that the fall starts at the configured rate.
			animation[DeadFall.animation.name].speed = DeadFall.speedAnimation;
			animation.Play(DeadFall.animation.name);
			DeadPlayed = true;
			
			// OnFall stars are enabled after a quarter second
			this.Invoke("ShowStarsOnFall",0.25f);
		}
	}
	
	private void ShowStarsOnFall()
	{
		// Cancels every pending Invoke on this component before showing the stars.
		this.CancelInvoke();
		showStarOnFall(true);
	}
	
	private void showStarOnFall(bool show)
	{
		// Every entry of StartOnFall must be assigned, because each one is toggled.
		for(int i = 0; i < StartOnFall.Length ; ++i)
		{
			StartOnFall[i].SetActive(show);
		}
	}
	#endregion
	
	#region RESETTING ANI MANAGER
	/// <summary>
	/// Reset_SO re-reads StartSpeed for a fresh run. Reset_CO keeps the existing baseline.
	/// </summary>
	public void Reset_SO()
	{
		showStarOnFall(false);
		StartUp_RunSpeed	= PLC.StartSpeed;
		DeadPlayed			= false;
		animationState		= Run;
	}
	
	public void Reset_CO()
	{
		showStarOnFall(false);
		DeadPlayed		= false;
		animationState	= Run;
	}
	#endregion

};
