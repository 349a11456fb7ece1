/*
 * Activates the DynamicLocomotive_Controller on this object's parent as soon as any collider
 * enters the trigger, logging the entering object's tag.
 */
using UnityEngine;

public class TriggerMove : MonoBehaviour 
{
	void OnTriggerEnter (Collider Target)
	{
		Debug.Log ("OnTriggerEnter: " + Target.gameObject.tag);
		// This object must have a parent. The collider's tag is logged but not checked, so any
		// object entering the trigger activates the vehicle.
		DynamicLocomotive_Controller locomotive = transform.parent.GetComponent<DynamicLocomotive_Controller>();
		if (locomotive != null)
		{
			
			Debug.Log("parentController");
			locomotive.LocomotiveActivated = true;
		}
	}
}
