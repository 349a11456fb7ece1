// Stand-in for EasyTouch's Gesture: the data handed to swipe handlers (only the direction is read).
public class Gesture
{
	public EasyTouch.SwipeType swipe;
}
