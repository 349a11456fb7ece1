using UnityEngine;

[AddComponentMenu("Scripts/Utilities/Input Manager")]
public class Input_Manager : MonoBehaviour {
	
	private Vector2 TouchStartPos;
	private Vector3 MouseStartPos;

	private float DoubleClickStartTime;

	// Joystick Input Vars
	private bool Axis_Lefted;
	private bool Axis_Righted;

	
	
	private int SwipeID = -1;
	private float TouchMinMovement = 10.0f;
	private float MouseMinMovement = 10.0f;

	
	void Start () {
		
	}
	
	
	void Update () {

		if ( Input.GetKeyUp(KeyCode.Escape) == true ) {
			Application.Quit();
		}

		DetechHandheldTouches();

	}
	

	/// <summary>
	/// Only one finger tracks a swipe at a time; SwipeID of -1 means no finger is claimed.
	/// </summary>
	void DetechHandheldTouches () {

		foreach (Touch touch in Input.touches) {

			if(touch.tapCount == 2 && touch.phase == TouchPhase.Began)
				BroadCastCall("OnDoubleTap");

			
			Vector2 TouchPos = touch.position;

			
			// A Began touch from a second finger while one is claimed falls into the else branch
			// and is ignored by the fingerId check.
			if (touch.phase == TouchPhase.Began && SwipeID == -1 ) {
				// Allow if no Swipe is active
				// This variable will hold which Finger is Swiping
				SwipeID = touch.fingerId;
				
				//Grab the starting position
				TouchStartPos = TouchPos;
			
			} else {
				
				//Grab the delta from the start
				Vector2 Delta = TouchPos - TouchStartPos;
				
				//Only continue if it is the finger SwipeID #
				if (touch.fingerId == SwipeID ) {
					
					//Check if the distance covered is big enough to activate the choice
					if (Delta.magnitude > TouchMinMovement  && touch.phase == TouchPhase.Moved) {

						//Lock out any other Swipe
						SwipeID = -1;
						
						// Finger must have moved


						//And check what direction was it to act depending on that
						if (Mathf.Abs(Delta.x) > Mathf.Abs(Delta.y)) {

							if (Delta.x > 0) {
								//Right
								BroadCastCall("OnSwipeRight");
							} else {
								BroadCastCall("OnSwipeLeft");
							}

						} else {

							if (Delta.y > 0) {
								//Up
								BroadCastCall("OnSwipeUp");

							} else {
								//Down
								BroadCastCall("OnSwipeDown");
							}
						}

						
					} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						// Unlock the Delta Touch Swipe var
						// Touch is completed

						BroadCastCall("TouchReset");
						SwipeID = -1;

					}// eo If mag.Delta > TouchMinMovement
					
				}// eo If finger ID is Swipe ID
				
			}// eo If touch is not the Swipe ID Touch
			
		}// eo Foreach 
	}// eo DetechHandheldTouches
	



	void DetectMouseDrags () {

		
		// Will use mouse drags instead of
		// Swipe gestures when testing in Editor

		if (Input.GetMouseButtonDown(0)) {
			MouseStartPos = Input.mousePosition;
		}
		
		if (Input.GetMouseButtonUp(0)) { 
			
			Vector3 MouseRel = (Input.mousePosition - MouseStartPos);
			//Check if the distance covered is big enough to activate the Action Depending upon Direction
			if (MouseRel.magnitude > MouseMinMovement) {
				if (Mathf.Abs(MouseRel.x) > Mathf.Abs(MouseRel.y)) {
					if (MouseRel.x > 0) {
						//Right
						BroadCastCall("OnSwipeRight");
					} else {
						BroadCastCall("OnSwipeLeft");
					}
				} else {
					if (MouseRel.y > 0) {
						//Up
						BroadCastCall("OnSwipeUp");
					} else {
						//Down
						BroadCastCall("OnSwipeDown");
					}
				}
				
			}// eo If
		}
		
	}// eo DetectMouseDrags


	void DetectMouseDoubleClicks () {
		
		if (Input.GetMouseButtonUp(0)) { 

			// Two releases within 0.25 s form a double click; setting the start to -1 keeps a
			// third quick click from counting again.
			if ((Time.time - DoubleClickStartTime) < 0.25f) {
				BroadCastCall("OnDoubleTap");
				// Zeroing fixedDeltaTime changes the physics step for the whole game, not just
				// input.
				Time.fixedDeltaTime = 0;
				DoubleClickStartTime = -1;
			} else {
				DoubleClickStartTime = Time.time;
			}
		}
		
	}

	void DetectJoySticks () {
		
		//======= Detect Joystick Inputs ===========
		if (Input.GetJoystickNames().Length > 0) {

			// Latches prevent repeated triggers while the stick is held; they release only once
			// the axis returns to the dead zone on the same side.
			if (!Axis_Lefted) {
				if (Input.GetAxis("Horizontal") < -0.25f)  {
					Debug.Log("Swiped Left");
					Axis_Lefted = true;
				}
			} else {
				if (Input.GetAxis("Horizontal") <= 0 && Input.GetAxis("Horizontal") > -0.25f) {
					Axis_Lefted = false;
				}
			}
			

			if (!Axis_Righted) {
				if (Input.GetAxis("Horizontal") > 0.25f) {
					Debug.Log("Swiped Right");
					Axis_Righted = true;
				}							
			} else {
				if (Input.GetAxis("Horizontal") >= 0f && Input.GetAxis("Horizontal") < 0.25f) {
					Axis_Righted = false;
				}
			}
		}
		//======= eof Detect Joystick Inputs ===========

	} // eof DetectJoySticks


	/// <summary>
	/// Sends to every GameObject in the scene each call, so cost grows with the object count.
	/// </summary>
	void BroadCastCall(string FunctionName) {

		GameObject[] all_go = FindObjectsOfType( typeof( GameObject ) ) as GameObject[];
		
		foreach ( GameObject go in all_go ) {
			
			go.SendMessage(FunctionName, SendMessageOptions.DontRequireReceiver);
			
		}

	}

	
}
