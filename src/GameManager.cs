/*
 * Switches cameras and UI panels between menu, play, pause and resume, resets the other managers
 * when a run ends, and builds the running score while the player runs. Persistent totals live in
 * PlayerPrefs twice: as a plain int and as a letter-encoded copy made by en. The getters decode
 * the copy with de and reset the total to 1 on any mismatch, so every write must go through the
 * Set methods. Start checks the Android package name, converts the plain totals once, counts
 * launches and tutorials, and only then sets IsLoaded.
 */
using UnityEngine;
using System.Collections;
using System;

[AddComponentMenu("Scripts/Game/Game Manager")]
public class GameManager : MyLoader 
{
	public GameObject Container_InGame;
	public GameObject Container_PauseMenu;
	public GameObject Container_ResumeCounter;

	public int Multiplier_Local = 1;
	public int Score_Muliplier = 1;
	public int Coins_Local;
	public int Stars_Local;
	public int Score_Local;
	private float Score_Float;
	public string Score_String;
	/// <summary>
	/// Weight per coin in FloatToIntFinalScore. A star counts as ten coins there.
	/// </summary>
	public const int Coins_Multiplier_For_Score = 24;
	public float DistanceTravelled;
	public bool IsGamePaused;
	public bool IsPlayerRunning;

	public int GameLaunches;
	public int TutorialShown;

	const string KEY_GAME_LAUNCHES = "KEY_GAME_LAUNCHES";
	const string KEY_TUTORIALS_SHOWN = "KEY_TUTORIALS_SHOWN";

	// Encoded copies of the stored totals
	const string KEY_TOTAL_COINS_EN = "M81_SingleScores_81";
	const string KEY_TOTAL_STARS_EN = "M83_SingleScores_83";
	const string KEY_TOTAL_KEYS_EN = "M85_SingleScores_85";
	const string KEY_MAX_SCORE_EN = "M87_SingleScores_87";

	// Encoded decoy values
	const string KEY_TOTAL_STARS_RANDOM = "M88_SingleScores_88";
	const string KEY_TOTAL_COINS_RANDOM = "M82_SingleScores_82";
	const string KEY_TOTAL_KEYS_RANDOM = "M84_SingleScores_84";
	const string KEY_MAX_SCORE_RANDOM = "M86_SingleScores_86";
	const string KEY_EN_DONE = "MC_0_E";

	const string KEY_ADS_FREE = "MC_0_AF";
	const string KEY_ADS_FREE_RN = "MC_0_AA";

	const string Key_Reward_For_Rating = "MB_0_RR";
	const string Key_Reward_For_Sharing = "MB_0_RS";


	int isENDONE;

	private bool isDailyMissionOn;
	public int GameReplayCount;
	public Transform MissionSetParent;
	public static GameManager Instance;
	/// <summary>
	/// While the coin and star defaults stay at 0, the override blocks in Start are skipped.
	/// </summary>
	public static int DEFAULT_NUMBER_OF_COINS = 0;
	public static int DEFAULT_NUMBER_OF_STARS = 0;
	public static int DEFAULT_NUMBER_OF_KEYS = 1;

	public enum CameMode
	{
		MainUI,
		InGame,
	}

	public Transform PlayerCamera;
	public Transform MainMenuCamera;
	public int ResumeTimerTicks;

	public string GamePkg = "Game";
	public string key = "Test";
	public bool GameFollowingPlayer = true;

	void Awake()
	{
		Instance = this;
	}

	private bool isGameHacked()
	{
		// Only Android is checked, and other platforms return false. The running package name is
		// passed through GameAttributes.En with key and must equal GamePkg exactly. A null
		// activity, an empty name or a mismatch counts as hacked.
		if(Application.platform == RuntimePlatform.Android)
		{
		bool hackedValue = true;
		
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		
		if (jo != null) 
		{
			string pacakageName = jo.Call<string> ("getPackageName");
			if (pacakageName != null && pacakageName.Length > 0) 
			{
				string encryptedPkg = GameAttributes.En (pacakageName, key);
				if (encryptedPkg.CompareTo (GamePkg) == 0) {
					hackedValue = false;
					GameFollowingPlayer = false;
				}
			}
		}

		if (hackedValue) 
		{
			Debug.Log ("GameManger : Hacked");
			return true;
		} 
		else 
		{
			Debug.Log ("GameManger : GOOD");
		}
		}

		return false;
	}


	// Use this for initialization
	void Start () 
	{	
		// When the check fails, Start stops here, so the first-run encoding, the launch count and
		// IsLoaded are never set.
		if(isGameHacked())
		{
			return;
		}

		// Encryption check 
		isENDONE = PlayerPrefs.GetInt (KEY_EN_DONE, 0);
		// Runs once per install flag. It writes encoded copies of whatever plain totals already
		// exist, so the getters' comparison passes afterwards instead of resetting them.
		if (isENDONE == 0) {
			EnDataForFirstTime ();
			isENDONE ++;
			PlayerPrefs.SetInt (KEY_EN_DONE, isENDONE);
				}



		// code for Game Launches
		GameLaunches = PlayerPrefs.GetInt (KEY_GAME_LAUNCHES, 0) + 1;
		PlayerPrefs.SetInt (KEY_GAME_LAUNCHES, GameLaunches);

		if (DEFAULT_NUMBER_OF_COINS > 0)
						if (GetTotalCoins () != DEFAULT_NUMBER_OF_COINS) {
								SetCoinCount (DEFAULT_NUMBER_OF_COINS);
						}

		if (DEFAULT_NUMBER_OF_STARS > 0)
						if (GetTotalStars () != DEFAULT_NUMBER_OF_STARS) {
								SetStarCount (DEFAULT_NUMBER_OF_STARS);
						}
		
		TutorialShown = PlayerPrefs.GetInt (KEY_TUTORIALS_SHOWN, 0);
		// The stored counter stops at 5, so TutorialShown reads 0 to 5 across launches.
		if (TutorialShown < 5)
			PlayerPrefs.SetInt (KEY_TUTORIALS_SHOWN, TutorialShown + 1);

		IsLoaded = true;
	}

	void SetCameraMode(CameMode Mode)
	{
		if (Mode == CameMode.MainUI) {
			PlayerCamera.gameObject.SetActive (false);
			MainMenuCamera.gameObject.SetActive (true);
		} 
		else {
			MainMenuCamera.gameObject.SetActive (false);
			PlayerCamera.gameObject.SetActive (true);

		}

	}

	public int TutorialsShownCount()
	{
		return TutorialShown;
	}
	
	void OnApplicationPause(bool pauseStatus) {	
		
		// Backgrounding the app mid-run pauses the game, so it comes back on the pause menu.
		if(pauseStatus && IsGamePaused == false && IsPlayerRunning)
		{
			PauseGame();
		}
	}

	void LateUpdate()
	{
		if(IsPlayerRunning == true)
		{
			UpdateScoreCount ();
			// Distance is plain run time in seconds, with no multiplier applied.
			DistanceTravelled += Time.deltaTime;
		}

	}

	//main UI > Start
	public void StartGame()
	{
		SetCameraMode (CameMode.InGame);
		ShowHide_InGameUI (true);
		GameOver_Controller.Instance.ShowHide_GameOverMenu (false);
		MusicManager.Instance.SetGameMusicInFG (true);
		Player_Controller.Instance.InitiatePlayer ();
	}

	//main UI > "Pause Button"
	public void PauseGame()
	{
		if(IsPlayerRunning == true && IsGamePaused == false)
		{
			// timeScale 0 makes deltaTime zero, so score and distance stop growing in LateUpdate
			// even though IsPlayerRunning stays true.
			Time.timeScale = 0;

			Mgr_Missions.Instance.DisableMissionPopUp();
			Mgr_DailyMissions.Instance.DisableMissionPopUp();
			ShowHide_InGameUI(false);
			ShowHide_PauseUI(true);
			Mgr_Missions.Instance.UpdateMissionValues(MissionSetParent);
			MusicManager.Instance.SetGameMusicInBG ();
			IsGamePaused = true;
		}
	}

	//main UI > "Pause Menu" > "Resume"
	public void ResumeGame()
	{
		//On Game re-Play
		if(IsGamePaused == true)
		{
			ShowHide_PauseUI(false);
			// StopAllCoroutines in GoHome and StartOverReset cancels a countdown in progress.
			StartCoroutine ("ResumeGameByTicks");
		}

	}

	//main UI > "Pause Menu"> "Home"
	public void GoHome()
	{
		// timeScale is restored here because the resume countdown, which normally restores it, is
		// stopped below.
		Time.timeScale = 1;
		IsGamePaused= false;

		ShowHide_PauseUI (false);

		GameAttributes.Instance.Reset_SO ();
		Player_Controller.Instance.Reset_SO ();
		Camera_Controller.Instance.Reset_SO ();
		SetCameraMode (CameMode.MainUI);
		MMCamera_Controller.Instance.Reset_SO ();
		PoolManager.Instance.Reset_SO ();
		ObjectManager.Instance.Reset_SO ();
		ObstacleManager.Instance.Reset_SO ();
		PowerUp_Manager.Instance.Reset_SO ();

		Coins_Local = 0;
		Stars_Local = 0;
		Score_Local = 0;
		Score_Float = 0.0F;
		DistanceTravelled = 0.0F;
		IsPlayerRunning = false;
		StopAllCoroutines ();
		
		MainUI_Controller.Instance.ShowHide_MainUI (true);
	}

	public void Reset_Local_Scores()
	{
		Coins_Local = 0;
		Stars_Local = 0;
		Score_Local = 0;
		Score_Float = 0.0F;
		DistanceTravelled = 0.0F;
	}

	public void ContinueReset()
	{
		// Order matters: the player is reset, the shield continue clears obstacles and starts the
		// fade, and only then is the run restarted and the in-game UI shown.
		Player_Controller.Instance.Reset_CO ();
		Continue_Manager.Instance.ContinueByShield ();
		Player_Controller.Instance.InitiatePlayer ();
		ShowHide_InGameUI (true);
	}

	public void StartOverReset()
	{
		// Same teardown as GoHome, but it opens the game-over screen and resets missions instead
		// of showing the main UI, and it leaves timeScale and the pause UI alone.
		GameAttributes.Instance.Reset_SO ();
		Player_Controller.Instance.Reset_SO ();
		Camera_Controller.Instance.Reset_SO ();
		SetCameraMode (CameMode.MainUI);
		MMCamera_Controller.Instance.Reset_SO ();
		PoolManager.Instance.Reset_SO ();
		ObjectManager.Instance.Reset_SO ();
		ObstacleManager.Instance.Reset_SO ();
		GameOver_Controller.Instance.InitiateGameOver ();
		PowerUp_Manager.Instance.Reset_SO ();
		Mgr_Missions.Instance.Reset_SO();
		
		Coins_Local = 0;
		Stars_Local = 0;
		Score_Local = 0;
		Score_Float = 0.0F;
		DistanceTravelled = 0.0F;
		IsPlayerRunning = false;
		StopAllCoroutines ();
	}

	public void UpdateStarCount()
	{
		Stars_Local ++;
	}

	public void UpdateCoinCount()
	{
		Coins_Local ++;

		Mgr_Missions.Instance.UpdateCoinCount ();

	}

	void UpdateScoreCount()
	{
		// DoubleX doubles the rate. For example, Multiplier_Local 1 gives 2 points of Score_Float
		// per second.
		if (PowerUp_Manager.Instance.DoubleXActive) {
			Score_Muliplier = Multiplier_Local * 2;
						} else {
			Score_Muliplier = Multiplier_Local;
				}
		Score_Float = UpdateFloatScore (Score_Float);
		// The shown score is ten times Score_Float, truncated. For example, 2 s at multiplier 1
		// gives 2.0, which becomes 20 and is shown as 000020 by D6.
		Score_Local =  FloatToIntByTen(Score_Float);
		
		Score_String =  string.Format("{0:D6}",Score_Local);

			if(Mgr_Missions.Instance.enabled )
		Mgr_Missions.Instance.UpdateScoreCount ();
	}

	//Encryption : Start
	string en(int va)
	{
		// Adds 9945, then XORs with 86 (+ binds tighter than ^). Each decimal digit of the result
		// is then written as a letter, 0 as 'a' through 9 as 'j'. For example, digits 3 and 0
		// become "da".
		int temp = va+9945 ^ 86;
		
			string str = string.Empty + temp;
			string ret = string.Empty;
		
		for( int i = 0; i < str.Length; i++)
		{
			int d = int.Parse( string.Empty + str[i] );
			ret += Convert.ToChar( d + 97 );
		}
		
		return ret.ToString();
	}
	
	int de(string va)
	{
		string temp = string.Empty;
		for( int i = 0; i < va.Length; i++)
		{
			// Reverses en: each letter becomes its digit again, the digits are parsed as one int,
			// then the code XORs with 86 and subtracts 9945.
			int d = va[i] - 97;
			temp += d;
		}
		
		int temp2 = int.Parse(temp);
		
		return (temp2 ^ 86) - 9945;
	}
	
	void EnDataForFirstTime()
	{
		// Plain keys are read with the same defaults as the getters, so a fresh install encodes
		// coins 0, keys 1, score 0 and stars 0.
		int cot = PlayerPrefs.GetInt ("Coins_Total", DEFAULT_NUMBER_OF_COINS);
		int key = PlayerPrefs.GetInt ("Keys_Total", DEFAULT_NUMBER_OF_KEYS);
		int max = PlayerPrefs.GetInt ("Score_Max", 0);
		int star = PlayerPrefs.GetInt ("Stars_Total", DEFAULT_NUMBER_OF_STARS);
		
		PlayerPrefs.SetString (KEY_TOTAL_COINS_EN, en (cot));
		PlayerPrefs.SetString (KEY_TOTAL_STARS_EN, en (star));
		PlayerPrefs.SetString (KEY_TOTAL_KEYS_EN, en (key));
		PlayerPrefs.SetString (KEY_MAX_SCORE_EN, en (max));
	}
	
	public int GetTotalKeys()
	{
		int tempkey = PlayerPrefs.GetInt ("Keys_Total", DEFAULT_NUMBER_OF_KEYS);

		string prefKeys = PlayerPrefs.GetString(KEY_TOTAL_KEYS_EN, string.Empty);
		int prefDKeys = 0;
		// A missing encoded copy counts as 0, so any nonzero plain count without a copy is treated
		// as a mismatch.
		if (prefKeys.Length > 0) {
						prefDKeys = de (prefKeys);
				}
		
		// On mismatch the total is rewritten as 1 through the matching Set method, which also
		// writes a fresh encoded copy. The coin, star and score getters follow the same rule.
		if (tempkey != prefDKeys) {
			Debug.Log("User Hacked keys");
				SetKeyCount (1);
				return 1;
		}
		
		return tempkey;
	}
	public int GetTotalCoins()
	{
		int tempCoins = PlayerPrefs.GetInt ("Coins_Total", DEFAULT_NUMBER_OF_COINS);

		string prefCoins = PlayerPrefs.GetString(KEY_TOTAL_COINS_EN, string.Empty);
		int prefDCoins = 0;
		if (prefCoins.Length > 0)
			{
				prefDCoins = de (prefCoins);
			}

		if (tempCoins != prefDCoins) {
			Debug.Log("User Hacked Coins");
			SetCoinCount (1);
			return 1;
		}
		
		return tempCoins;
	}
	
	public int GetTotalStars()
	{
		int tempStars = PlayerPrefs.GetInt ("Stars_Total", DEFAULT_NUMBER_OF_STARS);
		string prefStars = PlayerPrefs.GetString(KEY_TOTAL_STARS_EN, string.Empty);
		int prefDStars = 0;
		if (prefStars.Length > 0)
		{
			prefDStars = de (prefStars);
		}

		
		if (tempStars != prefDStars) {
			Debug.Log("User Hacked Coins");
			SetStarCount (1);
			return 1;
		}
		
		return tempStars;
	}
	
	
	
	public int GetLocalCoins()
	{
		return Coins_Local;
	}
	public int GetLocalStars()
	{
		return Stars_Local;
	}
	
	public int GetMaxScore()
	{
		int tempMax = PlayerPrefs.GetInt ("Score_Max", 0);
		string prefMax = PlayerPrefs.GetString (KEY_MAX_SCORE_EN, string.Empty);
		int dprefMax = 0;
		if (prefMax.Length > 0) {
			dprefMax =	de(prefMax);
			}

		if (tempMax != dprefMax) {
			Debug.Log("User Hacked Score");
			SetMaxScore(1);
			return 1;
		}
		return tempMax;
	}
	public int GetLocalScore()
	{
		return Score_Local;
	}

	public void SetCoinCount(int Count)
	{
		PlayerPrefs.SetInt ("Coins_Total", Count);
		PlayerPrefs.SetString (KEY_TOTAL_COINS_EN, en (Count));
		// The decoy key gets an encoded random value from Count-100 up to Count-1, because the int
		// overload of Random.Range excludes its maximum. No getter reads it.
		PlayerPrefs.SetString (KEY_TOTAL_COINS_RANDOM, en (UnityEngine.Random.Range ((Count - 100), Count)));
	}
	public void SetStarCount(int Count)
	{
		PlayerPrefs.SetInt ("Stars_Total", Count);
		
		PlayerPrefs.SetString (KEY_TOTAL_STARS_EN, en (Count));
		PlayerPrefs.SetString (KEY_TOTAL_STARS_RANDOM, en (UnityEngine.Random.Range ((Count - 100), Count)));
	}
	
	public void SetMaxScore(int Score)
	{
		PlayerPrefs.SetInt ("Score_Max", Score);
		
		PlayerPrefs.SetString (KEY_MAX_SCORE_EN, en (Score));
		PlayerPrefs.SetString (KEY_MAX_SCORE_RANDOM, en (UnityEngine.Random.Range (Score - 1000 , Score)));
	}
	public void SetKeyCount(int Count)
	{
		PlayerPrefs.SetInt ("Keys_Total", Count);
		
		PlayerPrefs.SetString (KEY_TOTAL_KEYS_EN, en (Count));
		PlayerPrefs.SetString (KEY_TOTAL_KEYS_RANDOM, en (UnityEngine.Random.Range ((Count - 10), Count)));
	}

	public void setAdsFree(int value)
	{
		PlayerPrefs.SetInt (KEY_ADS_FREE, value);
		// Both keys get the same value, but getAdsFree reads only KEY_ADS_FREE.
		PlayerPrefs.SetInt (KEY_ADS_FREE_RN, value);

	}

	public int getAdsFree()
	{
		return PlayerPrefs.GetInt (KEY_ADS_FREE, 0);
	}

	public int getRewardRating()
	{
		return PlayerPrefs.GetInt (Key_Reward_For_Rating, 0);
	}
	
	public void setRewardRating(int value)
	{
		PlayerPrefs.SetInt (Key_Reward_For_Rating, value);
	}

	public int getRewardSharing()
	{
		return PlayerPrefs.GetInt (Key_Reward_For_Sharing, 0);
	}
	
	public void setRewardSharing(int value)
	{
		PlayerPrefs.SetInt (Key_Reward_For_Sharing, value);
	}
	//Encryption : End

	public void ShowHide_InGameUI(bool Show)
	{
		Container_InGame.SetActive (Show);
		Container_InGame.GetComponent<dfPanel>().IsVisible = Show;
		Container_InGame.GetComponent<dfPanel>().IsEnabled = Show;

		// Each show or hide also refreshes isDailyMissionOn from the daily mission manager.
		isDailyMissionOn = Mgr_DailyMissions.Instance.isDailyMissionOn ();
	}

	public void CloseDailyMissionData()
	{
		isDailyMissionOn = false;
		Transform tempObj = Container_InGame.transform.FindChild ("LBL_DailyCoinCounter");
		tempObj.gameObject.SetActive(false);
	}

	public void ShowHide_PauseUI(bool Show)
	{
		Container_PauseMenu.SetActive (Show);
		Container_PauseMenu.GetComponent<dfPanel>().IsVisible = Show;
		Container_PauseMenu.GetComponent<dfPanel>().IsEnabled = Show;
	}

	public void ShowHide_ResumeCounterUI(bool Show)
	{
		Container_ResumeCounter.SetActive (Show); 
		Container_ResumeCounter.GetComponent<dfPanel>().IsEnabled = Show;
		Container_ResumeCounter.GetComponent<dfPanel>().IsVisible = Show;
	}

	public int FloatToIntFinalScore()
	{
		// For example, Score_Local 500 with 30 coins and 2 stars gives 500 + (30 + 20) * 24 =
		// 1700.
		return Score_Local + ((Coins_Local + (Stars_Local * 10)) * Coins_Multiplier_For_Score);
	}

	public float UpdateFloatScore(float FloatScore)
	{
		FloatScore += Time.deltaTime * Score_Muliplier;
		return FloatScore;
	}

	public int FloatToIntByTen(float Value)
	{
		return (int)(Value * 10);
	}

	IEnumerator ResumeGameByTicks()
	{
		// Counts down 3, 2, 1 at 0.75 s each of real time, about 2.25 s in all, then restores
		// timeScale, music and play.
		ShowHide_ResumeCounterUI (true);
		ResumeTimerTicks = 3;
		yield return StartCoroutine (WaitForRealSeconds (0.75F));
		ResumeTimerTicks = 2;
		yield return StartCoroutine (WaitForRealSeconds (0.75F));
		ResumeTimerTicks = 1;
		yield return StartCoroutine (WaitForRealSeconds (0.75F));
		ShowHide_ResumeCounterUI (false);
		ShowHide_InGameUI (true);
		Time.timeScale = 1;
		MusicManager.Instance.SetGameMusicInFG (false);
		IsGamePaused = false;
	}

	IEnumerator WaitForRealSeconds(float waitTime)
	{
		// Uses realtimeSinceStartup because timeScale is 0 during the countdown, so a scaled wait
		// such as WaitForSeconds would never end.
		float endTime = Time.realtimeSinceStartup + waitTime;
		while(Time.realtimeSinceStartup < endTime)
		{
			yield return null;
		}
	}

}
