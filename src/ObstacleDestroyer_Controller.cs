/*
 * Keeps the most recently awoken instance in a static Instance field.
 */
using UnityEngine;

public class ObstacleDestroyer_Controller : MonoBehaviour
{
	
	public static ObstacleDestroyer_Controller	Instance;

	void Awake()
	{
		Instance = this;
	}
}
