/*
 * Gives a rectangle trigger without physics: each frame it rebuilds four corners from the size,
 * offset and chosen plane, then tests whether TargetTransform's position falls inside. On entry it
 * sends OnSCTriggerEnter to its own GameObject once, and it re-arms only after the target leaves.
 * Without a target it logs every frame.
 */
using UnityEngine;
using TalsaTo;

[AddComponentMenu("BrateVo/Colliders/SCRectangleCollider")]
public class SC_RectCollider : MonoBehaviour {
	
	public Vector2 Rec_Size = new Vector2 (1, 1);
	public Vector3 Rec_Pos;
	public Vector3 Rec_Offset_Pos;
	public SC_ColorList ColliderColor;
	public SC_PlaneOrientation ColliderOrientPlane;
	public float RecLength_Min;
	public float RecLength_Max;
	public float RecWidth_Min;
	public float RecWidth_Max;

	private bool Enter_Collider;
	public Transform TargetTransform;
	private Vector3[] ColliderVertics = new Vector3[4];			// 4 Vertices for a rectangle collider

	// Use this for initialization
	void Start () {
		CalculateColliderData();
	}
	
	// Update is called once per frame
	void Update () {
		if(TargetTransform!=null){
			CalculateColliderData();
			CheckCollision();
		}else{
			Debug.Log("Target not available for GameObject '" + this.gameObject.name +"' to detect collisions");
		}
	}

	/// <summary>
	/// Check for collisions based on the target position and the collider vertices
	/// </summary>
	void CheckCollision(){
		
		Vector3 P = TargetTransform.position;
		// A and C are edges from corner 3, and M is twice P's offset from the centre, so the four
		// dot products bound P's projection onto each edge to within half its length; distance
		// from the plane is ignored. For a 2 by 1 rectangle at the origin in the default plane, x
		// = 0.9, z = 0.4 is inside, while x = 1.1 is outside.
		Vector3 A = ColliderVertics[0] - ColliderVertics[3];
		Vector3 C = ColliderVertics[2] - ColliderVertics[3];
		Vector3 M = 2*P - ColliderVertics[0] - ColliderVertics[2];

		if(Vector3.Dot(C, M - C) <= 0 && Vector3.Dot(C, M + C) >= 0 && Vector3.Dot(A, M - A) <= 0 && Vector3.Dot(A, M + A) >= 0){
			if(!Enter_Collider){
				this.gameObject.SendMessage("OnSCTriggerEnter", SendMessageOptions.DontRequireReceiver);
				Enter_Collider = true;
			}
		}else{
			if(Enter_Collider){
				Enter_Collider = false;
			}
		}
	}

	/// <summary>
	/// Calculates the collider data based on the rectangle size, position and the orientation plane.
	/// </summary>
	private void CalculateColliderData(){
		Rec_Pos = Rec_Offset_Pos + this.transform.position;
		// The two named planes build axis-aligned corners that ignore rotation, with Rec_Size.x
		// along z or x and Rec_Size.y along y. Any other value lays the rectangle in the local x-z
		// plane, rotated with the transform. Corners 0-1-2-3 run around the edge, and both the
		// test and the gizmo rely on that order.
		switch(ColliderOrientPlane){
		case SC_PlaneOrientation.YZ_Norm_Right:
			RecLength_Min = Rec_Pos.z - (Rec_Size.x/2);
			RecLength_Max = Rec_Pos.z + (Rec_Size.x/2);
			RecWidth_Min = Rec_Pos.y - (Rec_Size.y/2);
			RecWidth_Max = Rec_Pos.y + (Rec_Size.y/2);
			
			ColliderVertics[0] = new Vector3(Rec_Pos.x, RecWidth_Max, RecLength_Min);
			ColliderVertics[1] = new Vector3(Rec_Pos.x, RecWidth_Max, RecLength_Max);
			ColliderVertics[2] = new Vector3(Rec_Pos.x, RecWidth_Min, RecLength_Max);
			ColliderVertics[3] = new Vector3(Rec_Pos.x, RecWidth_Min, RecLength_Min);
			break;
		case SC_PlaneOrientation.XY_Norm_Fwd:
			RecLength_Min = Rec_Pos.x - (Rec_Size.x/2);
			RecLength_Max = Rec_Pos.x + (Rec_Size.x/2);
			RecWidth_Min = Rec_Pos.y - (Rec_Size.y/2);
			RecWidth_Max = Rec_Pos.y + (Rec_Size.y/2);
			
			ColliderVertics[0] = new Vector3(RecLength_Min, RecWidth_Max, Rec_Pos.z);
			ColliderVertics[1] = new Vector3(RecLength_Max, RecWidth_Max, Rec_Pos.z);
			ColliderVertics[2] = new Vector3(RecLength_Max, RecWidth_Min, Rec_Pos.z);
			ColliderVertics[3] = new Vector3(RecLength_Min, RecWidth_Min, Rec_Pos.z);
			break;
		default:
			ColliderVertics[0] = Rec_Pos + transform.TransformDirection(-Rec_Size.x/2, 0, Rec_Size.y/2);
			ColliderVertics[1] = Rec_Pos + transform.TransformDirection(Rec_Size.x/2, 0, Rec_Size.y/2);
			ColliderVertics[2] = Rec_Pos + transform.TransformDirection(Rec_Size.x/2, 0, -Rec_Size.y/2);
			ColliderVertics[3] = Rec_Pos + transform.TransformDirection(-Rec_Size.x/2, 0, -Rec_Size.y/2);
			break;
		}
	}
	/// <summary>
	/// Recomputes the corners first, so the outline follows edits in the editor without entering
	/// play mode.
	/// </summary>
	private void OnDrawGizmos(){
		CalculateColliderData ();
		Gizmos.color = BrateVo.GetColorFromList(ColliderColor);
		Gizmos.DrawLine(ColliderVertics[0], ColliderVertics[1]);
		Gizmos.DrawLine(ColliderVertics[1], ColliderVertics[2]);
		Gizmos.DrawLine(ColliderVertics[2], ColliderVertics[3]);
		Gizmos.DrawLine(ColliderVertics[3], ColliderVertics[0]);
	}
}
