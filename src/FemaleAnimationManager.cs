/*
 * Selects clips for a second character with CrossFade, using state methods held in animationState,
 * which the class itself never invokes. Run scales playback speed like the main runner, capped by
 * MaxRunSpeed. Jump waits in JumpLoop until the parent's CharController is grounded. The turn
 * states start their clip and return to Run past 65%. Smash plays the hit clip without changing
 * state.
 */
using UnityEngine;

public class FemaleAnimationManager : MonoBehaviour 
{
	public	delegate	void	AnimationHandle ();
	
	[System.Serializable]
	public class AnimationSet
	{
		public AnimationClip	animation		= null;
		public	float			speedAnimation	= 1;
	}
	
	public	float				MaxRunSpeed;
	public	AnimationSet		RunStraight;
	
	public	AnimationSet		JumpLeft;
	public	AnimationSet		JumpRight;
	public	AnimationSet		JumpUp;
	public	AnimationSet		JumpRepeat;
	public	AnimationSet		JumpDown;

	
	public	AnimationSet		Hit;
	
	public	AnimationHandle		animationState	= null;
	
	private Player_Controller	PLC;
	
	private	float				speed_Run;
	
	private	float				StartUp_RunSpeed;
	
	void Start () 
	{
		PLC = transform.parent.GetComponent<Player_Controller>();
		StartUp_RunSpeed = PLC.StartSpeed;
		
		animationState = Run;
	}
	#region DYNAMIC ANIMATIONS	
	public void Run()
	{
		// With MoveSpeed 30, StartSpeed 20 and speedAnimation 1, the speed is 1.5 unless
		// MaxRunSpeed is lower.
		if (PLC.MoveSpeed / StartUp_RunSpeed * RunStraight.speedAnimation < MaxRunSpeed)
		{
			speed_Run = PLC.MoveSpeed / StartUp_RunSpeed * RunStraight.speedAnimation;
		}
		else
		{
			speed_Run = MaxRunSpeed;
		}
		animation[RunStraight.animation.name].speed = speed_Run;
		animation.CrossFade (RunStraight.animation.name);
	}
	
	public void Jump()
	{
		animation.CrossFade (JumpUp.animation.name);
		animationState = JumpLoop;

	}
	
	public void JumpLoop()
	{
		// The jump clip is cross-faded once when the jump starts. After that, only the ground
		// contact check moves the state back to Run.
		if (PLC.CharController.isGrounded)
		{
			animationState = Run;
		}
	}
	
	public void TurnLeft()
	{
		// On the first call the clip is not yet playing, so its speed is set and it fades in. On
		// later calls it returns to Run once past 65%.
		if (animation.IsPlaying(JumpLeft.animation.name))
		{
			if (animation[JumpLeft.animation.name].normalizedTime > 0.65f)
			{
				animationState = Run;
			}
		}
		else
		{
			animation[JumpLeft.animation.name].speed = JumpLeft.speedAnimation;
			animation.CrossFade(JumpLeft.animation.name);
		}
	}
	
	public void TurnRight()
	{
		if (animation.IsPlaying(JumpRight.animation.name))
		{
			if (animation[JumpRight.animation.name].normalizedTime > 0.65f)
			{
				animationState = Run;
			}
		}
		else
		{
			animation[JumpRight.animation.name].speed = JumpRight.speedAnimation;
			animation.CrossFade(JumpRight.animation.name);
		}
	}
	
	public void Smash()
	{
		animation.Play (Hit.animation.name);
	}
	#endregion
	
	
	#region RESETTING ANI MANAGER
	/// <summary>
	/// Reset_SO also re-reads the StartSpeed baseline. Reset_CO only restores the Run state.
	/// </summary>
	public void Reset_SO()
	{
		StartUp_RunSpeed	= PLC.StartSpeed;
		animationState		= Run;
	}
	
	public void Reset_CO()
	{
		animationState	= Run;
	}
	#endregion
};
