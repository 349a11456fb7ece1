using UnityEngine;

public class TriggerMove : MonoBehaviour 
{
	void OnTriggerEnter (Collider Target)
	{
		Debug.Log ("OnTriggerEnter: " + Target.gameObject.tag);
		DynamicLocomotive_Controller tmpC = transform.parent.GetComponent<DynamicLocomotive_Controller>();
		if (tmpC != null)
		{
			
			Debug.Log("parentController");
			tmpC.LocomotiveActivated = true;
		}
	}
}
