// Stand-in for the EasyTouch plug-in: reads Input.touches each frame and raises the swipe events.
using System.Collections.Generic;
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
	public enum GestureType { None, Swipe }
	public enum SwipeType { None, Left, Right, Up, Down }

	public delegate void SwipeStartHandler(Gesture gesture);
	public delegate void SwipeHandler(Gesture gesture);
	public delegate void SwipeEndHandler(Gesture gesture);

	/// <summary>
	/// Only the three swipe events exist in this stub, while the real EasyTouch also raises tap,
	/// drag, pinch and other gesture events.
	/// </summary>
	public static event SwipeStartHandler On_SwipeStart;
	public static event SwipeHandler On_Swipe;
	public static event SwipeEndHandler On_SwipeEnd;

	// Distance in pixels a finger must move from where it touched down before it counts as a swipe.
	const float swipeThreshold = 10f;

	private class Finger
	{
		public Vector2 startPosition;
		public GestureType gesture = GestureType.None;
	}

	private Dictionary<int, Finger> fingers = new Dictionary<int, Finger>();

	void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			Finger finger;
			if (touch.phase == TouchPhase.Began || !fingers.TryGetValue(touch.fingerId, out finger))
			{
				finger = new Finger();
				finger.startPosition = touch.position;
				fingers[touch.fingerId] = finger;
			}

			Vector2 move = touch.position - finger.startPosition;
			if (touch.phase == TouchPhase.Moved)
			{
				if (finger.gesture != GestureType.Swipe && move.magnitude > swipeThreshold)
				{
					finger.gesture = GestureType.Swipe;
					if (On_SwipeStart != null) On_SwipeStart(MakeGesture(move));
				}
				if (finger.gesture == GestureType.Swipe && On_Swipe != null)
					On_Swipe(MakeGesture(move));
			}
			else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				fingers.Remove(touch.fingerId);
				if (finger.gesture == GestureType.Swipe && On_SwipeEnd != null)
					On_SwipeEnd(MakeGesture(move));
			}
		}
	}

	private static Gesture MakeGesture(Vector2 move)
	{
		Gesture gesture = new Gesture();
		if (Mathf.Abs(move.x) >= Mathf.Abs(move.y))
			gesture.swipe = move.x > 0 ? SwipeType.Right : SwipeType.Left;
		else
			gesture.swipe = move.y > 0 ? SwipeType.Up : SwipeType.Down;
		return gesture;
	}
}
