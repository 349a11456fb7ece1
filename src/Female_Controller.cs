/*
 * Slides this object along local z between a hidden depth of -6 and a visible depth of -2 at 3
 * units per second. Chase advances until it reaches -2, and CancelChase retreats until it passes
 * -6. Both settle into Idle when they arrive. A full move from -6 to -2 takes about 1.3 seconds.
 * ActivateSmash snaps the object to a fixed pose, and the two resets place it visible or hidden.
 */
using UnityEngine;

public class Female_Controller : MonoBehaviour 
{
	private enum	FemaleState
	{
		Idle,
		Chase,
		CancelChase
	}
	
	private	FemaleState	State			=	FemaleState.Idle;
	
	public  static  Female_Controller	Instance;
	
	private	float						Visible_Z			=	-2.0f;
	private float						Hidden_Z			=	-6.0f;
	private	float						ChaseSpeed			=	3.0f;
	
	private	Vector3						Pos_Smash			=	new Vector3(0.65f,-1.0f,0.6f);
	private	Vector3						Rot_Smash			=	new Vector3(0.0f,270.0f,0.0f);
	
	void Awake ()
	{
		Instance = this;
	}
	
	public void ChasePlayer ()
	{
		State = FemaleState.Chase;
	}
	
	public void CancelChasePlayer ()
	{
		State = FemaleState.CancelChase;
	} 

	void Update ()
	{	
		UpdateChase ();	
	}
	
	private void UpdateChase ()
	{
		switch (State)
		{
			case FemaleState.Chase:
			{
				// The move stops at the first frame past the bound, so z can overshoot -2 or -6 by
				// one frame's step.
				if (this.transform.localPosition.z < Visible_Z)
				{	
					Vector3	pos		= this.transform.localPosition;
					pos.z			+= Time.deltaTime * ChaseSpeed;
					this.transform.localPosition = pos;
				}
				else
				{
					State			= FemaleState.Idle;
				}
			}
			break;
			
			case FemaleState.CancelChase:
			{
				if (this.transform.localPosition.z > Hidden_Z)
				{
					Vector3	pos		= this.transform.localPosition;
					pos.z			-= Time.deltaTime * ChaseSpeed;
					this.transform.localPosition = pos;
				}
				else
				{
					State			= FemaleState.Idle;
				}
			}
			break;
		}
	}
	
	public void ActivateSmash()
	{
		// Setting Idle first keeps UpdateChase from moving the object away from the smash pose.
		State				= FemaleState.Idle;
		transform.localPosition	= Pos_Smash;
		transform.localRotation	= Quaternion.Euler(Rot_Smash);
	}
	
	#region RESETTING FEMALE
	public void Reset_SO()
	{
		// Reset_SO shows the object without touching State. Reset_CO also forces Idle.
		transform.localPosition 	= new Vector3(0.0f,-1.0f,Visible_Z);
		transform.eulerAngles		= new Vector3(0.0f,0.0f,0.0f);
	}
	
	public void Reset_CO()
	{
		transform.localPosition 	= new Vector3(0.0f,-1.0f,Hidden_Z);
		transform.eulerAngles		= new Vector3(0.0f,0.0f,0.0f);
		State						= FemaleState.Idle;
	}
	#endregion

};
