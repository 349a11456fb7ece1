using UnityEngine;

/// <summary>
/// Regular missions: a fixed list of goals over counters that are counted per run. The first
/// three missions not yet completed are the active ones; a completed mission is saved and shows
/// the mission popup.
/// </summary>
public class Mgr_Missions : MonoBehaviour {

	const string KEY_MISSION_DONE = "KEY_MISSION_DONE_";	// + mission index

	enum MissionType
	{
		Coins,
		Score,
		Jumps,
		Rolls,
		Stumbles,
		BarrierJumps,
	}

	// The list, in order. Targets are per run.
	MissionType[]	Mission_Types	= {	MissionType.Coins, MissionType.Jumps, MissionType.Score,
										MissionType.Rolls, MissionType.BarrierJumps, MissionType.Stumbles,
										MissionType.Coins, MissionType.Score, MissionType.BarrierJumps };
	int[]			Mission_Targets	= { 50, 10, 1000, 10, 5, 3, 200, 5000, 20 };
	string[]		Mission_Texts	= { "Collect {0} coins in a run",
										"Jump {0} times in a run",
										"Score {0} in a run",
										"Roll {0} times in a run",
										"Jump over {0} barriers in a run",
										"Stumble {0} times in a run",
										"Collect {0} coins in a run",
										"Score {0} in a run",
										"Jump over {0} barriers in a run" };

	const int ActiveMissionCount = 3;

	private int CoinCount;
	private int ScoreCount;
	private int JumpCount;
	private int RollCount;
	private int StumbleCount;
	private int BarrierJumpCount;

	public GameObject MissionPopUp;
	public dfLabel MissionPopUpText;

	public static Mgr_Missions Instance;

	void Awake()
	{
		Instance = this;
	}

	void Start ()
	{
		ShowHide_MissionPopUp(false);
	}

	public void UpdateCoinCount()
	{
		CoinCount++;
		CheckMissions(MissionType.Coins);
	}

	// GameManager zeroes the distance when a run ends, by going home or starting over.
	private float LastDistance;

	/// <summary>
	/// Called every frame while running; the score is the run's score from GameManager. A distance
	/// below the last one seen means a new run, whose counts start from zero.
	/// </summary>
	public void UpdateScoreCount()
	{
		if(GameManager.Instance.DistanceTravelled < LastDistance)
			Reset_SO();
		LastDistance = GameManager.Instance.DistanceTravelled;
		ScoreCount = GameManager.Instance.GetLocalScore();
		CheckMissions(MissionType.Score);
	}

	public void UpdateJumpCount()
	{
		JumpCount++;
		CheckMissions(MissionType.Jumps);
	}

	public void UpdateRollCount()
	{
		RollCount++;
		CheckMissions(MissionType.Rolls);
	}

	public void UpdateStumbleCount()
	{
		StumbleCount++;
		CheckMissions(MissionType.Stumbles);
	}

	public void UpdateBarrierJumpCount()
	{
		BarrierJumpCount++;
		CheckMissions(MissionType.BarrierJumps);
	}

	int GetCount(MissionType Type)
	{
		switch(Type)
		{
		case MissionType.Coins:			return CoinCount;
		case MissionType.Score:			return ScoreCount;
		case MissionType.Jumps:			return JumpCount;
		case MissionType.Rolls:			return RollCount;
		case MissionType.Stumbles:		return StumbleCount;
		default:						return BarrierJumpCount;
		}
	}

	bool IsMissionDone(int index)
	{
		return PlayerPrefs.GetInt(KEY_MISSION_DONE + index, 0) == 1;
	}

	/// <summary>
	/// Indices of the first three missions not yet completed, fewer once the list runs out.
	/// </summary>
	int[] GetActiveMissions()
	{
		int count = 0;
		int[] active = new int[ActiveMissionCount];
		for(int i = 0; i < Mission_Types.Length && count < ActiveMissionCount; i++)
		{
			if(!IsMissionDone(i))
			{
				active[count] = i;
				count++;
			}
		}
		System.Array.Resize(ref active, count);
		return active;
	}

	/// <summary>
	/// A mission that becomes active when another completes counts what this run has already
	/// reached.
	/// </summary>
	void CheckMissions(MissionType Type)
	{
		int[] active = GetActiveMissions();
		for(int i = 0; i < active.Length; i++)
		{
			int index = active[i];
			if(Mission_Types[index] == Type && GetCount(Type) >= Mission_Targets[index])
			{
				PlayerPrefs.SetInt(KEY_MISSION_DONE + index, 1);
				Debug.Log("Mgr_Missions : Mission Completed " + index);

				MissionPopUpText.Text = GetMissionText(index) + " - Completed";
				ShowHide_MissionPopUp(true);
			}
		}
	}

	string GetMissionText(int index)
	{
		return string.Format(Mission_Texts[index], Mission_Targets[index]);
	}

	/// <summary>
	/// Child i of the parent gets active mission i and its progress this run; a slot with no
	/// mission left says so.
	/// </summary>
	public void UpdateMissionValues(Transform MissionSetParent)
	{
		int[] active = GetActiveMissions();
		for(int i = 0; i < MissionSetParent.childCount && i < ActiveMissionCount; i++)
		{
			dfLabel label = MissionSetParent.GetChild(i).GetComponent<dfLabel>();
			if(i < active.Length)
			{
				int index = active[i];
				label.Text = GetMissionText(index) + "  " + GetCount(Mission_Types[index]) + "/" + Mission_Targets[index];
			}
			else
			{
				label.Text = "All missions completed";
			}
		}
	}

	void ShowHide_MissionPopUp(bool Show)
	{
		MissionPopUp.SetActive(Show);
		MissionPopUp.GetComponent<dfPanel>().enabled = Show;
		MissionPopUp.GetComponent<dfPanel>().IsEnabled = Show;
		MissionPopUp.GetComponent<dfPanel>().IsVisible = Show;
	}

	public void DisableMissionPopUp()
	{
		ShowHide_MissionPopUp(false);
	}

	public void Reset_SO()
	{
		CoinCount = 0;
		ScoreCount = 0;
		JumpCount = 0;
		RollCount = 0;
		StumbleCount = 0;
		BarrierJumpCount = 0;
	}
}
