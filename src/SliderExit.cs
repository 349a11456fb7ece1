/*
 * Returns the runner to its run-slide animation when an object tagged Player leaves this trigger.
 */
using UnityEngine;

public class SliderExit : MonoBehaviour
{
	void OnTriggerExit (Collider Target)
	{
		if (Target.gameObject.tag == "Player")
		{
			Player_Controller.Instance.PlayRunSlideAnimation();
		}
	}
}
