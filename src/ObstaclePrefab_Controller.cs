using UnityEngine;

[AddComponentMenu ("Scripts/Obstacle Scripts/Obstacle Controller")]
public class Obstacle_Controller : MonoBehaviour
{

	/// <summary>
	/// Marks whether an obstacle is passed normally, by ducking, or by jumping.
	/// </summary>
	public enum		ObstacleType
	{
		Normal,
		Duckable,
		Jumpable
	}
	
	public	ObstacleType	OBC_Type	= ObstacleType.Normal;
	
}




public class ObstaclePrefab_Controller : MonoBehaviour
{
	public bool							Dont_Create_Editor_Objects = true;
	/// <summary>
	/// Obstacle_Length is the z span that GetObstacleEndPosition adds to the prefab origin.
	/// </summary>
	public float						Obstacle_Length = 72.0f;
	public bool							Allow_Shuffling = true;
	
	void Awake()
	{
	}

	// Use this for initialization
	void OnEnable () 
	{
		//	This is for changing the prefab objects
		if (Allow_Shuffling)
		{
			// A roll from 1 to 10 mirrors the layout when it is even, which happens half the time.
			int randVal = Random.Range (1, 11);
			
			// Children under grouping tags have their own children mirrored. Any other child is
			// mirrored directly by negating its world x.
			if (randVal % 2 == 0)
			{
				for (int I = 0; I < transform.childCount; I++)
				{
					Transform	childTransform = transform.GetChild (I);
					if (childTransform.tag == "Loco_Parent")
					{
						ChangeChildPositions (childTransform);
					}
					else if (childTransform.tag == "Coin_Parent")
					{
						ChangeChildPositions (childTransform);
					}
					else if (childTransform.tag == "Barricade_Parent")
					{
						ChangeChildPositions (childTransform);
					}
					else if (childTransform.tag == "FP_Parent")
					{
						ChangeChildPositions (childTransform);
					}
					else
					{
						Vector3	childPos = childTransform.position;
						// Any nonzero x is mirrored. Because positions keep their last value, a
						// later even roll flips the layout back.
						if (Mathf.Abs (childPos.x) > 0.0f)
						{
							childPos.x = childPos.x * -1.0f;
							childTransform.position = childPos;
						}
					}
				}
			}
		} 
		// Every descendant, including inactive ones, is re-enabled, which restores children hidden
		// during the last use.
		Transform[] childList = GetComponentsInChildren<Transform>(true);
		for (int I = 0; I < childList.Length; I++)
		{
			childList[I].gameObject.SetActive (true);
		}
	}
	
	//	Thisis used to change the postion of children parent which have their children located
	//	at the local point
	void ChangeChildPositions (Transform parent)
	{
		for (int J = 0; J < parent.childCount; J++)
		{
			Transform	childTransform = parent.GetChild (J);
			
			Vector3		childPos = childTransform.position;
			if (Mathf.Abs (childPos.x) > 0.0f)
			{
				childPos.x = childPos.x * -1.0f;
				childTransform.position = childPos;
			}
		}
	}
	
	public Vector3 GetObstacleEndPosition ()
	{
		Vector3	pos	= transform.position;
		pos.z	=	pos.z + Obstacle_Length;
		return pos;
	}
    
	void OnDrawGizmos ()
	{
	}
}
