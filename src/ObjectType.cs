/*
 * Tags an object with its pool type; Destroy only deactivates it.
 */
using UnityEngine;

public class ObjectType : MonoBehaviour {

	public Pool_Manager.PoolType Pool_Type;

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}
	
	public void Destroy()
	{
		this.gameObject.SetActive(false);

	}
}
