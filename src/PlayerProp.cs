using UnityEngine;

/// <summary>
/// Per-runner values on each runner model; Player_Controller reads them when the runner is activated.
/// </summary>
[AddComponentMenu("Scripts/Player Scripts/Player Prop")]
public class PlayerProp : MonoBehaviour 
{
	public float StartSpeed 		= 20.0f;
	public float MaxSpeed 			= 25.0f;
	public float SpeedIncrementor 	= 2.0f;
	
	public float Left_1 	= -1.8f;
	public float Left_2 	= -3.7f;
	public float Centre		=  0.1f;
	public float Right_1	=  2.1f;
	public float Right_2	=  3.9f;
	
	public GameObject		Shadow;
	public GameObject		ShieldFx;
	public ParticleSystem	StumbleBangFx;
	public ParticleSystem	JumpZapFx;
}
