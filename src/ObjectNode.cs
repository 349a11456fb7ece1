/*
 * A placeholder node that fetches its obstacle from a pool as the runner approaches. Once it is
 * less than 150 units ahead of the runner in z, it asks ObjectManager for a free prefab. It then
 * checks about every 2 seconds whether that prefab has fallen more than Destroy_Offset behind the
 * runner or been deactivated. When either happens, DestroyNode deactivates the prefab, a
 * DynamicLocomotive_Controller on the parent if there is one, and the node itself. That controller
 * receives the prefab through GetPrefabObject. Re-enabling the node clears both flags and restarts
 * the loop.
 */
using UnityEngine;
using System.Collections;

public class ObjectNode : MonoBehaviour 
{
	public	enum Type
	{
		Barricade_Large,
		Barricade_Small,
		Barricade_Phonebooth,
		Barricade_Under_Construction,
		Barrier_Dustbin,
		Barrier_IceCream,
		Barrier_StreetLamp,
		Barrier_Traffic_Sign,
		Barrier_Water_Arc,
		Bump_Road,
		Loco_Bus,
		Loco_Taxi,
		Loco_Truck_1,
		Loco_Truck_2,
		Loco_TruckChase,
		Loco_TruckFull,
		Loco_TruckLadder,
		ShortTunnel_L,
		ShortTunnel_M,
		ShortTunnel_R,
		Coin_Set,
		Star,
		Power_Set,
		Coin,
		Bench,
		Stunt_Bar,
		Steel_Bar_Short,
		Steel_Bar_Long,
		Ramp_Short,
		Ramp_Long,

		Loco_Bus_Big,
		Loco_TruckFull_Big,
		Loco_Bus_2,
		Loco_Bus_3,
		Loco_TruckFull_2,
		Loco_TruckFull_3,
		
		Hump,
		NONE
	}
	
	public		ObstaclePrefab_Controller			ObstacleController;
	public		Type								ObjType = Type.NONE;
	public		int									Destroy_Offset = 20;
	
	private		DynamicLocomotive_Controller		Dync_Parent;
	
	void Awake()
	{
		if (ObstacleController == null)
		{
			// Without an ancestor tagged ObstaclePrefab that carries the controller, the node
			// never requests a prefab.
			GameObject	ParentObstaclePrefabObject	= Utils.FindParentByTag (transform, "ObstaclePrefab");
			if (ParentObstaclePrefabObject != null)
			{
				ObstacleController = ParentObstaclePrefabObject.GetComponent<ObstaclePrefab_Controller> ();
			}
		}	
	}

	// Use this for initialization
	void Start () 
	{
		gameObject.tag = "ObjectNode";
		
		//	These guys are loco buses and take time to come back...
		if (ObjType == Type.Loco_Bus_2 || ObjType == Type.Loco_TruckFull_2)
		{
			Destroy_Offset = 25;
		}
		
		//	These guys are typically long and need a longer destroy offset
		if (ObjType == Type.Steel_Bar_Long || ObjType == Type.Ramp_Long)
		{
			Destroy_Offset = 50;
		}
		//	These guys have a very low speed and need a longer destroy offset
		else if (ObjType == Type.Loco_Bus_3 || ObjType == Type.Loco_TruckFull_3)
		{
			Destroy_Offset = 60;
		}
		//	Big Locomotive generators
		else if (ObjType == Type.Loco_Bus_Big || ObjType == Type.Loco_TruckFull_Big)
		{
			Destroy_Offset = 70;
		}		
		else if (ObjType == Type.Bump_Road)
		{
			Destroy_Offset = 70;
		}		
		
		if (transform.parent != null)
		{	
			Dync_Parent = transform.parent.GetComponent<DynamicLocomotive_Controller>();
		}
		StartCoroutine (UpdateInLoop ());
	}
	
	public GameObject GetPrefabObject()
	{
		return prefabObject;
	}
	
	void OnDisable()
	{
		StopAllCoroutines();
		
		DestroyNode();
	}
	
	void OnEnable()
	{
		// Clears both flags so a re-enabled node can fetch a new prefab. A node disabled after its
		// Start restarts its loop here; the first one starts from Start.
		bool wasDestroyed = ObjectDestroyed;
		ObjectDestroyed = false;
		ObjectCreated = false;
		if (wasDestroyed)
			StartCoroutine (UpdateInLoop ());
	}
	
	//	This for loops until it destroyes itself
	IEnumerator UpdateInLoop()
	{
		while (true)
		{
			if (ObjectDestroyed)
			{
				break;
			}
			if (!ObjectCreated)
			{
				CheckForPrefabCreation();
			}
			else
			{
				CheckForPrefabDestroy();
				// After each destroy check, the loop waits 2 scaled seconds plus one frame.
				yield return new WaitForSeconds(2.0f);
			}
			yield return null;
		}
	}
	
	private void CheckForPrefabDestroy()
	{
		if (prefabObject == null)
		{
			return;
		}
		
		if (prefabObject.activeInHierarchy)
		{
			Vector3 playerPos = Player_Controller.Instance.getPlayerPostion ();
			
			// With the runner at z 500 and an offset of 20, a prefab at z 479 lies behind 480 and
			// is released.
			if (prefabObject.transform.position.z < playerPos.z - Destroy_Offset)
			{
				DestroyNode ();
			}
		}
		else if (ObjectCreated && !prefabObject.activeInHierarchy)
		{
			DestroyNode();
		}

	}
	
	private void CheckForPrefabCreation()
	{
		if (prefabObject != null)
		{
			return;
		}
		
		
		if (ObjectCreated)
		{
			return;
		}
		
		Vector3 playerPos = Player_Controller.Instance.getPlayerPostion ();
		if (transform.position.z - playerPos.z < 150.0f)
		{
			// Nodes that are already under 100 units ahead once the runner has passed z 160 are
			// marked destroyed without fetching a prefab, which ends the loop. Near the start of a
			// run, such nodes are still filled.
			if (transform.position.z - playerPos.z < 100.0f && playerPos.z > 160.0f)
			{
				ObjectDestroyed = true;
			}			
			else
			{
				if (ObstacleController != null && ObjectManager.Instance != null)
				{
					prefabObject = ObjectManager.Instance.GetFreePrefab (this);
					ObjectCreated = true;
				}
			}
		}
	}	

	public void DestroyNode()
	{
		ObjectDestroyed = true;
		
		if (prefabObject)
		{
			prefabObject.SetActive (false);
		}
		
		prefabObject = null;

		// Deactivating the parent runs its OnDisable, which stops its movement loop and drops its
		// reference to the prefab.
		if (Dync_Parent)
		{
			Dync_Parent.gameObject.SetActive (false);
		}
		Dync_Parent = null;

		gameObject.SetActive (false);
	}
	
	private	GameObject	prefabObject;

	private bool		ObjectDestroyed;
	private bool		ObjectCreated;

	private GameObject	EditorObject;
	private void OnDrawGizmos ()
	{
		if (EditorObject != null)
		{
			// Each gizmo pass destroys any EditorObject that is set.
			DestroyImmediate (EditorObject);
		}
	}
	
	private GameObject	getObject(Type Objtype)
	{
		return null;
	}
}
