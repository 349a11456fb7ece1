using UnityEngine;

public class MaleAnimator: MonoBehaviour 
{
	private Animator mAnimator ;
	// Use this for initialization
		public float jumpValue = 0 ;
	void Start () 
	{
		mAnimator = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// jumpValue counts down by elapsed time and may end slightly below zero. The animator
		// reads it every frame.
		if (jumpValue > 0)
		jumpValue = jumpValue - Time.deltaTime ;

		mAnimator.SetFloat ("JumpState",jumpValue) ;

	}
}
