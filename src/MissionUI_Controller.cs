/*
 * Shows or hides the mission menu panel and, when showing it, fills both the regular and daily
 * mission lists from their managers. The back button hides the menu and asks the camera controller
 * to go back to the main menu, which shows the main UI.
 */
using UnityEngine;

public class MissionUI_Controller : MonoBehaviour {

	public 	bool		IsMissionMenuVisible;

	public Transform	MissionSetParent;
	public Transform	DailyMissionSetParent;

	public static MissionUI_Controller Instance;

	void Awake()
	{
		Instance = this;
	}

	void Start ()
	{	
		ShowHide_MissionMenu (false);
	}

	public void ShowHide_MissionMenu(bool Show)
	{

		gameObject.GetComponent<dfPanel>().enabled = Show;
		gameObject.GetComponent<dfPanel>().IsEnabled = Show;
		gameObject.GetComponent<dfPanel>().IsVisible = Show;

		IsMissionMenuVisible = Show;

		if(Show)
		{
			Mgr_Missions.Instance.UpdateMissionValues(MissionSetParent);
			Mgr_DailyMissions.Instance.UpdateDailyMissionValues(DailyMissionSetParent);
		}
	}

	public void OnClick_BackButton()
	{
		ShowHide_MissionMenu (false);
		MMCamera_Controller.Instance.MoveToPoint (MMCamera_Controller.TargetCamPoint.TowardsMain_FromMission);
	}
}
