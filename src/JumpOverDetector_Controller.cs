/*
 * Records a barrier jump in the missions manager whenever an object tagged Player enters this
 * trigger.
 */
using UnityEngine;

public class JumpOverDetector_Controller : MonoBehaviour
{
	void OnTriggerEnter (Collider Target)
	{
		if (Target.gameObject.tag == "Player")
		{
			Mgr_Missions.Instance.UpdateBarrierJumpCount();
		}
	}
}
