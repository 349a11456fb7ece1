using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lays obstacle groups end to end ahead of the runner while the game runs and destroys the groups
/// left behind. Each group is a fresh instance, because its ObjectNodes start their loop only from
/// Start.
/// </summary>
public class ObstacleManager : MonoBehaviour 
{
	public static ObstacleManager Instance;
	
	public List<ObstaclePrefab_Controller> ObstaclePrefabs;
	
	/// <summary>
	/// The first group starts this far ahead of the runner, so a run begins on a free street.
	/// </summary>
	private float FirstGroup_Offset 	= 60.0f;
	/// <summary>
	/// Groups are laid until the last one ends this far ahead of the runner.
	/// </summary>
	private float LayAhead_Distance 	= 150.0f;
	/// <summary>
	/// A group is destroyed once its end is this far behind the runner.
	/// </summary>
	private float Destroy_Offset 	= 80.0f;
	
	private List<ObstaclePrefab_Controller> ObstacleQueueList = new List<ObstaclePrefab_Controller>();
	
	private Vector3 Pos_NextObstacle;
	private bool	IsLayingStarted = false;
	
	void Awake()
	{
		Instance = this;
	}
	
	void Update()
	{
		if(!GameManager.Instance.IsPlayerRunning)
			return;
		
		Vector3 PlayerPosition = Player_Controller.Instance.transform.position;
		
		if(!IsLayingStarted)
		{
			Pos_NextObstacle = new Vector3(0, 0, PlayerPosition.z + FirstGroup_Offset);
			IsLayingStarted = true;
		}
		
		DestroyOldObstacles(PlayerPosition);
		
		while(Pos_NextObstacle.z < PlayerPosition.z + LayAhead_Distance)
		{
			LayNextObstacle();
		}
	}
	
	void LayNextObstacle()
	{
		ObstaclePrefab_Controller Prefab = ObstaclePrefabs[Random.Range(0, ObstaclePrefabs.Count)];
		
		// Kept at the scene root, so clearing obstacles in front hides the group itself.
		GameObject CurrentObj = Instantiate(Prefab.gameObject, Pos_NextObstacle, Quaternion.identity) as GameObject;
		CurrentObj.SetActive(true);
		
		ObstaclePrefab_Controller CurrentOBC = CurrentObj.GetComponent<ObstaclePrefab_Controller>();
		ObstacleQueueList.Add(CurrentOBC);
		
		Pos_NextObstacle = CurrentOBC.GetObstacleEndPosition();
	}
	
	void DestroyOldObstacles(Vector3 PlayerPosition)
	{
		// The queue is in placement order along z, so the scan stops at the first group not yet
		// far enough behind.
		while(ObstacleQueueList.Count > 0 &&
		      ObstacleQueueList[0].GetObstacleEndPosition().z < PlayerPosition.z - Destroy_Offset)
		{
			Destroy(ObstacleQueueList[0].gameObject);
			ObstacleQueueList.RemoveAt(0);
		}
	}
	
	public void Reset_SO()
	{
		for (int i = 0; i < ObstacleQueueList.Count; i++)
		{
			Destroy(ObstacleQueueList[i].gameObject);
		}
		ObstacleQueueList.Clear();
		
		// Laying starts again ahead of the runner on the next running frame.
		IsLayingStarted = false;
		Debug.Log("ObstacleManager : Reset");
	}
}
