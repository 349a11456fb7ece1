/*
 * Toggles this object between active and inactive: it stays active for Blinker_Speed seconds and
 * inactive for 0.25 s. When Destory_After is positive, Destroy ends the blinking and leaves the
 * object hidden.
 */
using UnityEngine;

public class Blinker : MonoBehaviour {

	public float Blinker_Speed = 1f;
	public float Destory_After;
	public bool isDestroyed;

	void OnEnable()
	{
		MakeItBlink (false);
	}

	public void MakeItBlink(bool val)
	{
		if (val == true) {
			isDestroyed = false;			
		}

		Invoke ("MakeItBlink", Blinker_Speed);
		if (Destory_After > 0) {
			Invoke("Destroy", Destory_After);
		}
	}

	public void Destroy()
	{
		CancelInvoke ();
		isDestroyed = true;
		gameObject.SetActive(false);
	}

	void MakeItBlink()
	{
		// Clears pending blinks only, so the scheduled Destroy still fires after Destroy_After.
		CancelInvoke ("MakeItBlink");

		// Once Destroy has set isDestroyed, a pending blink does nothing and schedules no further
		// blinks.
		if (!isDestroyed) {
			gameObject.SetActive (!gameObject.activeSelf);
			if (gameObject.activeSelf)
			{
				Invoke("MakeItBlink", Blinker_Speed);
			}
			else
			{
				Invoke("MakeItBlink", 0.25f);
			}
		}
	}


}
