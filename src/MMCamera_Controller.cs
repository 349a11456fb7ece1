/*
 * Moves the menu camera between six fixed standing points and picks which menu to show when the
 * camera is sent to a named spot. MoveCameraTo takes the current transform as the start, looks up
 * the fixed position and rotation for the chosen player slot, and restarts a coroutine that blends
 * both over about 0.55 seconds. MoveToPoint only records the target and shows the matching menu
 * through the other controllers' singletons; the camera motion comes from MoveCameraTo.
 */
using UnityEngine;
using System.Collections;

public class MMCamera_Controller : MonoBehaviour {

	public enum PlayerPosition
	{
		Player1,
		Player2,
		Player3,
		Player4,
		Player5,
		Player6
	}

	public enum TargetCamPoint
	{
		TowardsCentre,
		TowardsShop,
		TowardsFocusPoint,

		TowardsMission,
		TowardsMain_FromMission,
	}

	/// <summary>
	/// Set in Awake; if more than one instance exists, the one whose Awake runs last is kept.
	/// </summary>
	public static MMCamera_Controller	Instance;

	private TargetCamPoint	Target;
	private PlayerPosition	PrevPosition,TargetPosition;

	/// <summary>
	/// All six slots face yaw 270 at height 1.8 and differ only in x (6 or 9) and z.
	/// </summary>
	private Vector3		Player_1 = new Vector3 (9.0f, 1.8f, -60.0f);
	private Vector3		Player_1_Rot = new Vector3 (0.0f,270.0f, 0.0f);

	private Vector3		Player_2 = new Vector3 (6.0f, 1.8f, -58.69f);
	private Vector3		Player_2_Rot = new Vector3 (0.0f,270.0f, 0.0f);

	private Vector3		Player_3 = new Vector3 (6.0f, 1.8f, -61.3f);
	private Vector3		Player_3_Rot = new Vector3 (0.0f,270.0f, 0.0f);

	private Vector3		Player_4 = new Vector3(9.0f, 1.8f, -57.0f);
	private Vector3		Player_4_Rot = new Vector3 (0.0f,270.0f, 0.0f);

	private Vector3		Player_5 = new Vector3 (6.0f, 1.8f, -63.45f);
	private Vector3		Player_5_Rot = new Vector3 (0.0f,270.0f, 0.0f);

	private Vector3		Player_6 = new Vector3 (9.0f, 1.8f, -65.0f);
	private Vector3		Player_6_Rot = new Vector3 (0.0f, 270.0f, 0.0f);

	private Vector3 	SourcePoint, DestinationPoint;
	private Vector3 	SourceRot,DestinationRot;
	private float 		TransitionDuration = 0.55f;
	public	float 		TimeValue;

	void Awake()
	{
		Instance = this;
	}

	void Start () {

	}

	public void MoveToPoint(TargetCamPoint Tar)
	{
		Target = Tar;
		ShowUI ();
	}

	void ShowUI()
	{
		// TowardsFocusPoint matches no branch, so it shows no menu.
		if(Target == TargetCamPoint.TowardsCentre || Target == TargetCamPoint.TowardsMain_FromMission)
		{
			MainUI_Controller.Instance.ShowHide_MainUI (true);
		}

		else if(Target == TargetCamPoint.TowardsShop)
		{
			Shop_Controller.Instance.ShowHide_ShopMenu (true);
		}
		else if(Target == TargetCamPoint.TowardsMission)
		{
			MissionUI_Controller.Instance.ShowHide_MissionMenu (true);
		}
	}

	public void MoveCameraTo(PlayerPosition playerPos)
	{
		SourcePoint = this.transform.position;
		SourceRot = this.transform.eulerAngles;

		if(playerPos == PlayerPosition.Player1)
		{
			DestinationPoint = Player_1;
			DestinationRot = Player_1_Rot;
		}
		else if(playerPos == PlayerPosition.Player2)
		{
			DestinationPoint = Player_2;
			DestinationRot = Player_2_Rot;
		}
		else if(playerPos == PlayerPosition.Player3)
		{
			DestinationPoint = Player_3;
			DestinationRot = Player_3_Rot;
		}
		else if(playerPos == PlayerPosition.Player4)
		{
			DestinationPoint = Player_4;
			DestinationRot = Player_4_Rot;
		}
		else if(playerPos == PlayerPosition.Player5)
		{
			DestinationPoint = Player_5;
			DestinationRot = Player_5_Rot;
		}
		else if(playerPos == PlayerPosition.Player6)
		{
			DestinationPoint = Player_6;
			DestinationRot = Player_6_Rot;
		}
		// Started by name so it can be stopped by name; an earlier transition still running would
		// fight this one for the transform.
		StopCoroutine ("CameraTransition");
		StartCoroutine ("CameraTransition");
	}

	IEnumerator CameraTransition()
	{
		TimeValue = 0.0f;
		while(TimeValue < 1.0f)
		{
			// Time.deltaTime is already scaled, so multiplying by timeScale again compounds it: at
			// timeScale 1 and 60 frames a second each frame adds about 0.03, reaching 1 in about
			// 33 frames.
			TimeValue += Time.deltaTime * (Time.timeScale/TransitionDuration);
			// Vector3.Lerp clamps its factor to 1, so the last step, where TimeValue passes 1,
			// lands exactly on the destination.
			transform.position = Vector3.Lerp(SourcePoint,DestinationPoint,TimeValue);
			// Euler angles are blended as plain numbers, so a turn that crosses 0/360 goes the
			// long way round.
			this.transform.eulerAngles = Vector3.Lerp (SourceRot, DestinationRot, TimeValue);
			yield return null;
		}
	}

	public void Reset_SO()
	{
	}
}
