using UnityEngine;




/// <summary>
/// Per-touch data. oldPosition and deltaPosition track movement between frames.
/// </summary>
public class MyFinger
{
	public	int						fingerIndex;
	
	public	int						touchCount;
	public	Vector2					startPosition;
	
	public	Vector2					complexStartPosition;			// used for pinch detection, contains the first touch point, for two finger detection
	
	public	Vector2					position;
	public	Vector2					deltaPosition;
	public	Vector2					oldPosition;
	
	public	int						tapCount;
	
	public	float					deltaTime;
	
	public	TouchPhase				phase;

	public	EasyTouch.GestureType	gesture;
	
	public 	GameObject				pickedObject;
	public 	Camera					pickedCamera;
	
	/// <summary>
	/// isGuiCamera is false by default.
	/// </summary>
	public 	bool					isGuiCamera = false;

}
