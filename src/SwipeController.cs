/*
 * Turns EasyTouch swipe gestures into game actions, with handlers subscribed while enabled and
 * removed on disable or destroy. Each swipe acts at most once: the flag set at swipe start is
 * cleared by the first direction handled, or by swipe end. When the player is not running, only
 * left and right act, and only on the main menu, through PlayerManager. During a run, all four
 * directions move the player through Player_Controller.
 */
using UnityEngine;

public class SwipeController : MyLoader {

	Player_Controller PLC;
	bool ActiveSwipe = false;


    void OnEnable()
    {
		// Subscribe to the events: On_SwipeStart, On_Swipe, On_SwipeEnd.
		EasyTouch.On_SwipeStart += On_SwipeStart;
		EasyTouch.On_Swipe += On_Swipe;
		EasyTouch.On_SwipeEnd += On_SwipeEnd;
    }
    void OnDisable()
    {
        UnsubscribeEvent();
    }
    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    void UnsubscribeEvent()
    {
		EasyTouch.On_SwipeStart -= On_SwipeStart;
		EasyTouch.On_Swipe -= On_Swipe;
		EasyTouch.On_SwipeEnd -= On_SwipeEnd;
    }


	void Start () {
		
		PLC = Player_Controller.Instance;

	}

    void On_SwipeStart(Gesture gesture)
    {
		ActiveSwipe = true;
    }

    void On_Swipe(Gesture gesture)
    {
    	if( !ActiveSwipe ) return;

		if(!GameManager.Instance.IsPlayerRunning) {
			if(MainUI_Controller.Instance.IsMainMenu) {
				switch (gesture.swipe)
				{
					case EasyTouch.SwipeType.Left	: 	ActiveSwipe = false;
														PlayerManager.Instance.SwipeLeft();
														break;
	
					case EasyTouch.SwipeType.Right	: 	ActiveSwipe = false;
														PlayerManager.Instance.SwipeRight();
														break;
				}//eo switch
			} // eo If MainMenu
			return;

		}//eo If player not running
		
		
		// Clearing ActiveSwipe in each case stops the rest of this swipe's updates from moving the
		// player again.
		switch (gesture.swipe)
		{
			case EasyTouch.SwipeType.Up	: 	ActiveSwipe = false;
											PLC.MovePlayer_Up();
											break;

			case EasyTouch.SwipeType.Down	: 	ActiveSwipe = false;
											PLC.MovePlayer_Down();
											break;

			case EasyTouch.SwipeType.Left	: 	ActiveSwipe = false;
											PLC.MovePlayer_ToLeftTrack();
											break;

			case EasyTouch.SwipeType.Right	: 	ActiveSwipe = false;
											PLC.MovePlayer_ToRightTrack();
											break;
		}
    }

    void On_SwipeEnd(Gesture gesture)
    { 
    	ActiveSwipe = false;
    }
}
