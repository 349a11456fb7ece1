using UnityEngine;

/// <summary>
/// One daily goal: collect coins over the day's runs. The day of the last completion is saved;
/// the mission is on again once the plugin reports a later date.
/// </summary>
public class Mgr_DailyMissions : MonoBehaviour {

	const string KEY_DAILY_MISSION_DAY		= "KEY_DAILY_MISSION_DAY";
	const string KEY_DAILY_MISSION_COINS	= "KEY_DAILY_MISSION_COINS";

	const int DailyCoinTarget = 500;

	public GameObject DailyMissionPopUp;

	private bool IsMissionOn;
	private int LastRunCoins;

	public static Mgr_DailyMissions Instance;

	void Awake()
	{
		Instance = this;
	}

	void Start ()
	{
		ShowHide_DailyMissionPopUp(false);
	}

	/// <summary>
	/// Off while the saved day is today; with no day saved yet it is on.
	/// </summary>
	bool IsTodaysMissionDone()
	{
		if(!PlayerPrefs.HasKey(KEY_DAILY_MISSION_DAY))
			return false;

		return !PluginManager.Instance.isDateAfter(PlayerPrefs.GetString(KEY_DAILY_MISSION_DAY));
	}

	/// <summary>
	/// Called as each run starts. The in-game counter label shows only while the mission is on.
	/// </summary>
	public void CheckIsTodaysMissionOn()
	{
		IsMissionOn = !IsTodaysMissionDone();
		LastRunCoins = 0;

		Transform counter = GameManager.Instance.Container_InGame.transform.FindChild("LBL_DailyCoinCounter");
		counter.gameObject.SetActive(IsMissionOn);
		if(IsMissionOn)
			counter.GetComponent<dfLabel>().Text = GetProgressText();

		Debug.Log("Mgr_DailyMissions : Daily Mission On " + IsMissionOn);
	}

	public bool isDailyMissionOn()
	{
		return IsMissionOn;
	}

	string GetProgressText()
	{
		return "Daily : " + PlayerPrefs.GetInt(KEY_DAILY_MISSION_COINS, 0) + "/" + DailyCoinTarget;
	}

	/// <summary>
	/// Coins picked up this run are added to the saved daily total as they come in.
	/// </summary>
	void Update()
	{
		if(!IsMissionOn || !GameManager.Instance.IsPlayerRunning)
			return;

		int coins = GameManager.Instance.GetLocalCoins();
		if(coins < LastRunCoins)
			LastRunCoins = 0;
		if(coins == LastRunCoins)
			return;

		int total = PlayerPrefs.GetInt(KEY_DAILY_MISSION_COINS, 0) + (coins - LastRunCoins);
		LastRunCoins = coins;
		PlayerPrefs.SetInt(KEY_DAILY_MISSION_COINS, total);

		if(total >= DailyCoinTarget)
		{
			MissionCompleted();
		}
		else
		{
			GameManager.Instance.Container_InGame.transform.FindChild("LBL_DailyCoinCounter").GetComponent<dfLabel>().Text = GetProgressText();
		}
	}

	void MissionCompleted()
	{
		Debug.Log("Mgr_DailyMissions : Daily Mission Completed");

		IsMissionOn = false;
		PlayerPrefs.SetString(KEY_DAILY_MISSION_DAY, PluginManager.Instance.getTodaysDateStr());
		PlayerPrefs.SetInt(KEY_DAILY_MISSION_COINS, 0);

		GameManager.Instance.CloseDailyMissionData();
		ShowHide_DailyMissionPopUp(true);
	}

	/// <summary>
	/// Child 0 of the parent gets the goal and child 1 its state, with the time left until the
	/// next mission once today's is done.
	/// </summary>
	public void UpdateDailyMissionValues(Transform DailyMissionSetParent)
	{
		DailyMissionSetParent.GetChild(0).GetComponent<dfLabel>().Text = "Collect " + DailyCoinTarget + " coins today";

		string state;
		if(IsTodaysMissionDone())
			state = "Completed, next mission in " + PluginManager.Instance.remainingTimeForNextMission();
		else
			state = PlayerPrefs.GetInt(KEY_DAILY_MISSION_COINS, 0) + "/" + DailyCoinTarget;

		DailyMissionSetParent.GetChild(1).GetComponent<dfLabel>().Text = state;
	}

	void ShowHide_DailyMissionPopUp(bool Show)
	{
		DailyMissionPopUp.SetActive(Show);
		DailyMissionPopUp.GetComponent<dfPanel>().enabled = Show;
		DailyMissionPopUp.GetComponent<dfPanel>().IsEnabled = Show;
		DailyMissionPopUp.GetComponent<dfPanel>().IsVisible = Show;
	}

	public void DisableMissionPopUp()
	{
		ShowHide_DailyMissionPopUp(false);
	}
}
