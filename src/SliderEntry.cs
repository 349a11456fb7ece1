/*
 * Starts the runner's bar-slide animation when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class SliderEntry : MonoBehaviour
{
	void OnTriggerEnter (Collider Target)
	{
		if (Target.gameObject.tag == "Player")
		{
			Player_Controller.Instance.PlayBarSlideAnimation();
		}
	}
}
