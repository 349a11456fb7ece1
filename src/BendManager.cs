/*
 * Drives a timed cycle of road bends by writing GameAttributes.Instance.Bend.x every frame. In
 * LateUpdate, AssignNewStates first makes the queued NextState live once NextStateChangeTime has
 * passed. UpdateCurrentState then moves Bend.x toward that state's target and drops back to
 * BendIdle on arrival, which leaves the schedule unchanged until the next change time. States come
 * in order from BendArray through GetNextState, which wraps at the end. stateIndex is the shared
 * cursor, and Reset_SO rewinds it.
 */
using UnityEngine;

public class BendManager : MonoBehaviour {
	public State BendState;
	private State NextState;
	private int stateIndex;
	private float LastStateChangeTime;
	private float NextStateChangeTime;
	public static BendManager Instance;
	public bool isMobile;

	/// <summary>
	/// Bends played in a loop. Index 0 is the only BendIdle entry, and GetNextState wraps back to
	/// it after the last entry.
	/// </summary>
	private State[] BendArray = new State[]{ 
		State.BendIdle, State.BendLeft_SoftCurve, State.BendLeft, State.BendLeft_SoftCurve,
		State.BendRight_SoftCurve, State.BendRight, State.BendRight_SoftCurve, State.BendLeft_SoftCurve, 
		State.BendLeft, State.BendLeft_DeepCurve, State.BendLeft_SoftCurve, State.BendRight_SoftCurve, 
		State.BendRight, State.BendRight_DeepCurve, State.BendRight_SoftCurve
	};

	public enum State
	{
		BendIdle,
		BendLeft,
		BendLeft_SoftCurve,
		BendLeft_DeepCurve,
		BendRight,
		BendRight_SoftCurve,
		BendRight_DeepCurve,
	}

	/// <summary>
	/// Target Bend.x per state, with negative meaning left. Hard and deep bends step past these by
	/// up to one frame's movement, while soft curves land on them exactly through MoveTowards.
	/// </summary>
	private float Val_BLeft = -5F;
	private float Val_BRight = 5F;
	private float Val_BLeftSoftCurve = -2.5f;
	private float Val_BRightSoftCurve = 2.5f;
	private float Val_BLeftDeepCurve = -10f;
	private float Val_BRightDeepCurve = 10f;

	/// <summary>
	/// Units of Bend.x per second. For example, a BendLeft from 0 takes about 1 s to reach -5, and
	/// a deep curve from -5 to -10 takes another second.
	/// </summary>
	private float BendSpeed = 5f;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		Reset_SO ();
		// isMobile is read by GetNextState, so on these platforms the bend right after the idle
		// entry is skipped.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			isMobile = true;
		}
	}

	public void SetANewState()
	{
		// The queued state goes live and the following one is queued. NextState starts as BendIdle
		// and BendArray[0] is BendIdle, so the first two changes both give 5 s of idle before the
		// first bend.
		BendState = NextState;
		NextState = GetNextState (NextState);
		// Idle phases last 5 s and bends get 60 s. Most of a bend's 60 s is spent idle, because
		// each bend method sets BendState to BendIdle once its target is reached.
		if (BendState == State.BendIdle) {
			LastStateChangeTime = Time.time;
			NextStateChangeTime = LastStateChangeTime + 5F;
		} else {
			LastStateChangeTime = Time.time;
			NextStateChangeTime = LastStateChangeTime + 60F;
		}

	}

	void LateUpdate()
	{
		// State promotion runs before movement, so a state that starts this frame already moves
		// Bend.x in the same frame.
		AssignNewStates ();
		UpdateCurrentState ();
	}

	void AssignNewStates()
	{
		// Called every frame; the state changes once its scheduled time has passed.
		if (Time.time > NextStateChangeTime) 
		{
			SetANewState ();
		}
	}

	void UpdateCurrentState()
	{
		// BendIdle has no case, so Bend.x stays wherever the last bend left it.
		switch (BendState) 
		{
		case State.BendLeft:
			BendLeft ();
			break;
		case State.BendRight:
			BendRight ();
			break;
		case State.BendLeft_SoftCurve:
			BendLeft_SoftCurve ();
			break;
		case State.BendLeft_DeepCurve:
			BendLeft_DeepCurve ();
			break;
		case State.BendRight_SoftCurve:
			BendRight_SoftCurve ();
			break;
		case State.BendRight_DeepCurve:
			BendRight_DeepCurve ();
			break;
		}
	}

	/// <summary>
	/// Puts the bend back to straight and rewinds the sequence to BendArray[0]. BendState and
	/// NextState are not touched.
	/// </summary>
	public void Reset_SO()
	{
		GameAttributes.Instance.Bend.x = 0;
		GameAttributes.Instance.Bend.y = 0;
		GameAttributes.Instance.Distance = 92.5F;
		LastStateChangeTime = Time.time;
		stateIndex = 0;
	}

	void BendLeft()
	{
		// Subtracts past the target rather than clamping, then switches to idle on the next frame.
		// If Bend.x is already at or left of -5, it goes idle at once.
		if (GameAttributes.Instance.Bend.x > Val_BLeft) {
			GameAttributes.Instance.Bend.x -= Time.deltaTime * BendSpeed;
		} else {
			BendState = State.BendIdle;
		}
	}

	void BendRight()
	{
		if (GameAttributes.Instance.Bend.x < Val_BRight) {
			GameAttributes.Instance.Bend.x += Time.deltaTime * BendSpeed;
		} 
		else 
		{
			BendState = State.BendIdle;
		}
	}

	void BendLeft_SoftCurve()
	{
		// Exact equality works because MoveTowards returns the target itself on the last step. It
		// moves in whichever direction is needed, so this also unwinds a deep curve.
		if (GameAttributes.Instance.Bend.x != Val_BLeftSoftCurve) 
		{
			GameAttributes.Instance.Bend.x = Mathf.MoveTowards (GameAttributes.Instance.Bend.x, Val_BLeftSoftCurve, Time.deltaTime * BendSpeed);
		} else 
		{
			BendState = State.BendIdle;
		}
	}

	void BendRight_SoftCurve()
	{
		if (GameAttributes.Instance.Bend.x != Val_BRightSoftCurve) 
		{
			GameAttributes.Instance.Bend.x = Mathf.MoveTowards (GameAttributes.Instance.Bend.x, Val_BRightSoftCurve, Time.deltaTime * BendSpeed);
		} else 
		{
			BendState = State.BendIdle;
		}
	}

	void BendLeft_DeepCurve()
	{
		if (GameAttributes.Instance.Bend.x > Val_BLeftDeepCurve) 
		{
			GameAttributes.Instance.Bend.x -= Time.deltaTime * BendSpeed;
		} else 
		{
			BendState = State.BendIdle;
		}
	}

	void BendRight_DeepCurve()
	{
		if (GameAttributes.Instance.Bend.x < Val_BRightDeepCurve) 
		{
			GameAttributes.Instance.Bend.x += Time.deltaTime * BendSpeed;
		} else 
		{
			BendState = State.BendIdle;
		}
	}

	private State GetNextState(State Last)
	{
		State ret = BendArray[stateIndex];

			// On mobile an idle result skips one extra slot. The first call returns index 0 and
			// jumps to 2, so BendLeft_SoftCurve at index 1 never plays there and each cycle opens
			// with BendLeft.
			if(ret == State.BendIdle && isMobile)
			{
				stateIndex ++;
			}
			stateIndex++;
			// After BendRight_SoftCurve, the last entry, the cursor returns to the idle entry.
			if(stateIndex >= BendArray.Length)
			{
				stateIndex = 0;
			}

		return ret;
	}
}
