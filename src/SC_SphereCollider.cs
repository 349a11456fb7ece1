using UnityEngine;
using TalsaTo;

[AddComponentMenu("BrateVo/Colliders/SCRSphereCollider")]
public class SC_SphereCollider : MonoBehaviour {
	
	public float Collider_Size;
	public Vector3 Collider_Pos;
	public SC_ColorList ColliderColor;

	public Transform TargetTransform;
	private bool Enter_Collider;

	// Use this for initialization
	void Start () {
		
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

	void CheckCollision(){
		
		float distance_from_collider  = Vector3.Magnitude(TargetTransform.position - Collider_Pos);
		// Collider_Size is the radius, and a target exactly on the surface counts as inside.
		if(distance_from_collider <= Collider_Size){
			// The message fires once per entry. Leaving only re-arms the flag.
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

	private void CalculateColliderData(){
		// Refreshed every frame in Update and when the gizmo is drawn, so a moving object carries
		// its sphere along.
		Collider_Pos = this.transform.position;
	}
	private void OnDrawGizmos(){
		CalculateColliderData ();
		Gizmos.color = BrateVo.GetColorFromList(ColliderColor);
		Gizmos.DrawWireSphere(Collider_Pos, Collider_Size);
	}
}
