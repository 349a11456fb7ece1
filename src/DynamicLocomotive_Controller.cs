/*
 * Moves a pooled vehicle that an ObjectNode hands out. A coroutine restarted on each enable first
 * polls PrefabNode until it returns an object. It then pushes that object ahead in z by an amount
 * banded on runner speed, shows it, and hides the trigger. Next it waits until the runner is
 * within 80 units in z, unless a TriggerMove sets LocomotiveActivated first. After activation it
 * translates the object every frame in m_MoveDirection, with speed climbing toward a cap.
 * OnDisable stops the loop and forgets the object.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu ("Scripts/Obstacle Scripts/DynamicLocomotive Controller")]
public class DynamicLocomotive_Controller : MonoBehaviour
{
	
	private static string			Empty_Prefab_Path =	"InGame/Prefabs/Items/EmptyPrefab";
	private Transform				DynamicLocoObject;
	private bool					LocoObjectCreated;
	public	ObjectNode				PrefabNode;

	public Transform				m_Trigger;
	public bool						LocomotiveActivated = false;
	private Player_Controller		PIC;

	public enum MoveDir
	{
		Forward,
		Backward,
		Left,
		Right,
		None
	}		
	
	public MoveDir 					m_MoveDirection = MoveDir.Backward;
	
	private float					LocoMoveSpeed =	10.0f;
	private float					MaxLocoMoveSpeed = 20.0f;
	
	private BoxCollider				TriggerBoxCollider;
	
	private GameObject				EmptyPrefab;

	/// <summary>
	/// Each enable reads the runner's current speed and restarts the polling coroutine with
	/// activation cleared, so a recycled instance waits for its trigger again.
	/// </summary>
	void OnEnable ()
	{
		PIC = Player_Controller.Instance;
		// The cap starts at 20 and rises to 25 once the runner exceeds 26. Nothing lowers it
		// again, so it stays 25 on later enables. The check that follows only keeps it from
		// dropping below 20.
		if (Player_Controller.Instance.MoveSpeed > 26.0f)
		{
			MaxLocoMoveSpeed = 25.0f;
		}
		if (MaxLocoMoveSpeed < 20.0f)
		{
			MaxLocoMoveSpeed = 20.0f;
		}
		
		if (m_Trigger == null)
		{
			m_Trigger = Utils.FindChildByName(transform, "TriggerPrefab");
		}


		LocomotiveActivated = false;
		StartCoroutine (UpdateInLoop ());
	}

	void OnDisable()
	{
		StopAllCoroutines ();
		LocomotiveActivated = false;
		LocoObjectCreated = false;
		DynamicLocoObject = null;
	}
		
	private void SetDynamicLocoMotivePos()
	{
		if (DynamicLocoObject)
		{
			float	playerSpeed = Player_Controller.Instance.MoveSpeed;
			// Speed is banded and subtracted from a 70-unit push. At speed 30 the band is 15, so
			// the object moves 55 ahead. Below 24 it moves the full 70.
			if (playerSpeed < 24.0f)
			{
				playerSpeed = 0.0f;
			}
			else if (playerSpeed < 28.0f)
			{
				playerSpeed = 10.0f;
			}
			else if (playerSpeed < 32.0f)
			{
				playerSpeed = 15.0f;
			}
			else if (playerSpeed < 36.0f)
			{
				playerSpeed = 20.0f;
			}
			else
			{
				playerSpeed = 25.0f;
			}
			Vector3	pos = DynamicLocoObject.position;
			pos.z += 70.0f - playerSpeed;
			DynamicLocoObject.position = pos;
			DynamicLocoObject.gameObject.SetActive(true);			
		}

		if (m_Trigger)
		{
			m_Trigger.gameObject.SetActive(false);
		}
	}
	
	IEnumerator UpdateInLoop ()
	{
		while (true)
		{
			// Stage one waits until the node has handed over a pooled prefab. LocoObjectCreated
			// stays true until the instance is disabled, so positioning happens once per use.
			if (!LocoObjectCreated && DynamicLocoObject == null)
			{
				GameObject	prefObj	= PrefabNode.GetPrefabObject();
				if (prefObj != null)
				{
					DynamicLocoObject = prefObj.transform;
					LocoObjectCreated = true;
					SetDynamicLocoMotivePos();
				}
			}
			else if (!LocomotiveActivated)
			{
				Vector3		playerPos = PIC.getPlayerPostion();
				// Activates when this controller sits less than 80 units ahead of the runner in z.
				if (transform.position.z - playerPos.z < 80.0f)
				{
					LocomotiveActivated = true;
				}
			}
			else
			{
				if (DynamicLocoObject)
				{
					// Speed grows per frame, not per second. At 60 fps, growing from 10 to the cap
					// of 20 takes 100 frames, about 1.7 seconds.
					LocoMoveSpeed += 0.1f;
					if (LocoMoveSpeed > MaxLocoMoveSpeed)
					{
						LocoMoveSpeed = MaxLocoMoveSpeed;
					}
					// MoveDir.None matches no branch, so the object stays put. Translate moves it
					// in its own local axes.
					if (m_MoveDirection == MoveDir.Forward)
					{
						DynamicLocoObject.Translate
							(Vector3.forward * (Time.deltaTime * LocoMoveSpeed));
					}
					else if (m_MoveDirection == MoveDir.Backward)
					{
						DynamicLocoObject.Translate
							(-Vector3.forward * Time.deltaTime * LocoMoveSpeed);
					}
					else if (m_MoveDirection == MoveDir.Left)
					{
						DynamicLocoObject.Translate
							(Vector3.left * Time.deltaTime * LocoMoveSpeed);
					}
					else if (m_MoveDirection == MoveDir.Right)
					{	
						DynamicLocoObject.Translate
							(Vector3.right * Time.deltaTime * LocoMoveSpeed);
					}
				}
			}
			yield return null;
		}
	}


}
