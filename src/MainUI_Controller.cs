/*
 * Runs the main menu: it shows or hides the menu panel, keeps the sound setting in PlayerPrefs,
 * unlocks players by spending coins, and manages a free-coin reward with a 15-minute wait timed
 * from a saved day, hour and minute. Showing the menu reloads coin and star totals from
 * GameManager and rechecks the free-coin button, which either shows it or starts the countdown
 * coroutine. TotalCoin is the shown balance while Coins_Local_Earned holds reward coins still
 * being counted in; every save writes their sum.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainUI_Controller : MonoBehaviour {

	/// <summary>
	/// PlayerPrefs keys for the day, hour and minute at which the free-coin wait ends; unset keys
	/// read back as -1.
	/// </summary>
	const string Key_Min 	= "Key_Min";
	const string Key_Hour 	= "Key_Hr";
	const string Key_Day 	= "Key_Day";

    public GameObject MainObject;
    public GameObject AllPlayerObject;
    public Transform Icon_Sound;
    public static MainUI_Controller Instance;

    public GameObject Remove_Ads_Button;
    public Transform TopPanel;

    public dfButton FreeCoinsButton;
    public dfButton WaitButton;

	public int TotalStar = 0;
	public int TotalCoin = 0;
	/// <summary>
	/// Indexed by player number minus two: player 2 unlocks through entry 0 up to player 6 through
	/// entry 4, so at least five entries are needed.
	/// </summary>
	public List<PlayerBtn_Controller> Player_Button_List;

    /// <summary>
    /// Reward coins not yet counted into TotalCoin; AnimateFreeCoin drains it to zero.
    /// </summary>
    private int Coins_Local_Earned;
    private int[] Inc_Values;

	/// <summary>
	/// Mirrors whether the main panel was last shown; the countdown coroutine stops at its next
	/// tick once this is false.
	/// </summary>
	public bool IsMainMenu = true;

	int 	Amount_Player_2_Lisa	= 5000;
	int 	Amount_Player_3_Jackson	= 7500;
	int 	Amount_Player_4_Gorge	= 10000;
	int 	Amount_Player_5_NinjaKid= 15000;
	int 	Amount_Player_6_Grandpa	= 20000;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        ShowHide_MainUI(false);
        CheckForSoundStatus();

        Remove_Ads_Button.SetActive(false);

        // The promo is offered from the second launch on, 6 seconds after the menu starts.
        if (GameManager.Instance.GameLaunches > 1)
        {
            Invoke("ShowPromoAd", 6);
        }
    }

    void ShowPromoAd()
    {
        CancelInvoke();
        if (!GameManager.Instance.IsPlayerRunning)
        {
            string promoTitle = PluginManager.Instance.getPromoTitle();
            // A non-empty promo title shows dialog 6; otherwise a full-screen ad is shown. Nothing
            // happens while the player is running.
            if(promoTitle != null && promoTitle.Length > 0)
                UserPopUp.Instance.Show_User_Dialog(true,6);
            else
                PluginManager.Instance.ShowFullScreenAd();
        }
    }

	void OnDisable()
	{
		// Stops the coin animation and countdown; coins still counting were already saved by
		// SaveGameInitially, so the saved balance is unaffected.
		StopAllCoroutines ();
	}

    void CheckForSoundStatus()
    {
        // GetInt returns 0 for a missing key, so sound starts enabled on a fresh install, and this
        // path also starts the game music.
        if (PlayerPrefs.GetInt("SoundDisabled") == 0)
        {
            Icon_Sound.GetComponent<dfSprite>().SpriteName = "Icon_SoundON";
            SoundManager.Instance.SoundDisabled = false;
            MusicManager.Instance.UpdateMusicManager(false);
            MusicManager.Instance.SetGameMusicInBG();
            MusicManager.Instance.PlayGameMusic();


        }
        else
        {
            Icon_Sound.GetComponent<dfSprite>().SpriteName = "Icon_SoundOFF";
            SoundManager.Instance.SoundDisabled = true;
            MusicManager.Instance.UpdateMusicManager(true);
        }
    }

	void CheckForFreeCoinButton(bool fromWaitTimer = false)
	{
        int Min = PlayerPrefs.GetInt (Key_Min, -1);
		int Hrs = PlayerPrefs.GetInt (Key_Hour, -1);
		int Day = PlayerPrefs.GetInt(Key_Day, -1);

		int Curday = System.DateTime.Now.Day;
		int CurrHrs =System.DateTime.Now.Hour;
		int CurMin = System.DateTime.Now.Minute;

            // CurMin becomes the minutes left on the wait. Example: a reward at 10:20 saves minute
            // 35 and hour 10; at 10:30 five minutes remain and hour and day match, so the wait
            // button shows and the countdown starts.
            CurMin = Min - CurMin;

            // A different hour or day, a wait that has run out, or a call from the finished
            // countdown shows the free-coin button; with nothing saved the hour is -1, which never
            // matches, so the button shows.
            if ((CurMin <= 0 && CurrHrs == Hrs) || CurrHrs != Hrs || Curday != Day || fromWaitTimer)
			{
			// Resetting the minute to 0 makes a later countdown finish at once.
			PlayerPrefs.SetInt (Key_Min, 0);
			FreeCoinsButton.gameObject.SetActive(true);
			WaitButton.gameObject.SetActive(false);
		}
		else
		{
			FreeCoinsButton.gameObject.SetActive(false);
			WaitButton.gameObject.SetActive(true);
			StartCoroutine ("WaitForFreeCoinsEnable");
			}
		

	}

	/// <summary>
	/// Called once a reward is granted: the new total is saved before the counting animation
	/// starts, then the end minute (now + 15) is saved with today's day and hour and the countdown
	/// begins.
	/// </summary>
	public void FreezeFreeCoinsButton(int rewardCoins)
	{
		Coins_Local_Earned = rewardCoins;
		// Coins_Local_Earned must be set first, because SaveGameInitially adds it to TotalCoin.
		SaveGameInitially ();
		StartCoroutine(AnimateFreeCoin());
		int CurMin = System.DateTime.Now.Minute;
		PlayerPrefs.SetInt(Key_Day,System.DateTime.Now.Day);
		PlayerPrefs.SetInt(Key_Hour,System.DateTime.Now.Hour);
		PlayerPrefs.SetInt(Key_Min,(CurMin + 15));

		FreeCoinsButton.gameObject.SetActive(false);
		WaitButton.gameObject.SetActive(true);
		StartCoroutine ("WaitForFreeCoinsEnable");
	}

	void SaveGameInitially()
	{	
		int totalCoins = TotalCoin + Coins_Local_Earned;
		GameManager.Instance.SetCoinCount(totalCoins);
	}


    IEnumerator AnimateFreeCoin()
    {
        if (Coins_Local_Earned > 0)
        {
            SoundManager.Instance.Play_CounterSound(true);
        }
        // Each step adds about deltaTime/0.5 of what is left, rounded up to at least 1, so what is
        // left falls by about 86% a second.
        while (Coins_Local_Earned > 0)
        {
            Inc_Values = UpdateIncrimentValues(Coins_Local_Earned);
            TotalCoin += Inc_Values[0];
            Coins_Local_Earned -= Inc_Values[0];
            yield return new WaitForSeconds(0.01f);
        }
        SoundManager.Instance.Play_CounterSound(false);

    }
    /// <summary>
    /// Returns a one-element array holding the step. Example: 100 coins left and a 0.02 s frame
    /// give 100 × 0.04 = 4; with 3 left the 0.12 rounds up to 1.
    /// </summary>
    int[] UpdateIncrimentValues(int CollectedCoin)
    {
        int[] Value_Array = new int[1];
        float Time_percent = Time.deltaTime / 0.5f;

        float IncrimentCoins = CollectedCoin * Time_percent;

        int Coin_Inc_Value = (int)Mathf.Ceil(IncrimentCoins);
        Value_Array[0] = Coin_Inc_Value;

        return Value_Array;
    }

	IEnumerator WaitForFreeCoinsEnable()
	{
		// Starts from the saved end minute; a saved 0 skips the loop and goes straight to the
		// check below.
		int lastMin = PlayerPrefs.GetInt (Key_Min, -1);
		int CurMin 	= lastMin;

		while(CurMin > 0)
		{
			CurMin = (lastMin - System.DateTime.Now.Minute);
			// Once the saved hour has passed, the minutes of the new hour count on from 60.
			if (System.DateTime.Now.Hour != PlayerPrefs.GetInt (Key_Hour, -1))
				CurMin -= 60;
			// Shown as minutes left and 60 minus the current second, so the seconds part runs from
			// 60 down to 1.
			WaitButton.Text = string.Format("{0}:{1}",CurMin, 60 - System.DateTime.Now.Second);

			// Leaving the main menu ends the countdown without the final check; showing the menu
			// again rechecks and restarts it.
			if(!IsMainMenu)
				yield break;

			yield return new WaitForSeconds(1.0f);
		}
		CheckForFreeCoinButton(true);
	}
	
	public void OnClick_SoundButton()
    {
        // Flips the saved sound flag and the icon; turning sound on here updates the music manager
        // but does not call PlayGameMusic as CheckForSoundStatus does.
        if(PlayerPrefs.GetInt("SoundDisabled") == 0)
        {
            PlayerPrefs.SetInt("SoundDisabled", 1);
            Icon_Sound.GetComponent<dfSprite>().SpriteName = "Icon_SoundOFF";
            SoundManager.Instance.SoundDisabled = true;
            MusicManager.Instance.UpdateMusicManager(true);

        }
        else
        {
            PlayerPrefs.SetInt("SoundDisabled", 0);
            Icon_Sound.GetComponent<dfSprite>().SpriteName = "Icon_SoundON";
            SoundManager.Instance.SoundDisabled = false;
            MusicManager.Instance.UpdateMusicManager(false);

        }
    }

    public void OnClick_PlayButton()
	{  
		SoundManager.Instance.Play_ButtonClickSound ();

        if( GameManager.Instance.TutorialsShownCount() == 0)
        {
            ShowHide_MainUI(false);
            Tutorials_Controller.Instance.ShowHide_Tutorials(true);
        }
        else
        {
            ShowHide_MainUI (false);
            GameManager.Instance.StartGame ();
            PluginManager.Instance.showBottomBannerAd();

            Mgr_DailyMissions.Instance.CheckIsTodaysMissionOn();
        }
	}

	public void OnClick_ShopButton()
	{
        SoundManager.Instance.Play_ButtonClickSound();

        ShowHide_MainUI (false);
		MMCamera_Controller.Instance.MoveToPoint (MMCamera_Controller.TargetCamPoint.TowardsShop);
	}

    public void OnClick_FreeCoinsButton()
    {
        SoundManager.Instance.Play_ButtonClickSound();

        if (PluginManager.Instance.isVideoReady_ForFreeCoins())
        {
            UserPopUp.Instance.Show_User_Dialog(true,0);
        }
        else
        {
            UserPopUp.Instance.Show_User_Dialog(true,1);
        }
    }
    public void OnClick_LeaderBoard(){
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.OnClickLeaderBoard();
    }

    public void OnClick_MissionButton()
    {
        SoundManager.Instance.Play_ButtonClickSound();

        ShowHide_MainUI(false);
        MMCamera_Controller.Instance.MoveToPoint(MMCamera_Controller.TargetCamPoint.TowardsMission);
    }

    public void OnClick_FB_Like_Us()
    {
        SoundManager.Instance.Play_ButtonClickSound();

        PluginManager.Instance.openFacebookLikePage();
    }

    public void OnClick_Rate_App()
    {
        SoundManager.Instance.Play_ButtonClickSound();

        PluginManager.Instance.RateApp();
    }

    public void OnClick_ShareButton()
    {
        SoundManager.Instance.Play_ButtonClickSound();

        PluginManager.Instance.shareGame();
    }

    public void OnClick_Remove_Ads()
    {
        // A positive ads-free value means the purchase is already held, so no new purchase is
        // started.
        if(GameManager.Instance.getAdsFree() > 0)
        {
            Debug.Log("Game is Ads Free");
            return;
        }

        PluginManager.Instance.buy_ads_free();
    }

	public void Onclick_Player_2_Unlock()
	{
		SoundManager.Instance.Play_ButtonClickSound ();
		if(TotalCoin >= Amount_Player_2_Lisa)
		{
			// Example: with 6000 coins the unlock leaves 1000, and 1000 plus any coins still
			// counting in is saved; short of 5000, dialog 4 shows instead. The other four unlock
			// methods follow the same steps with their own price and list entry.
			Player_Button_List[0].SetPlayerUnLockSuccessFull ();
			TotalCoin -= Amount_Player_2_Lisa;
			////Save Coins
			GameManager.Instance.SetCoinCount(TotalCoin + Coins_Local_Earned);

		}
		else{
			UserPopUp.Instance.Show_User_Dialog(true,4);
		}
	}

	public void Onclick_Player_3_Unlock()
	{
		SoundManager.Instance.Play_ButtonClickSound ();
		if(TotalCoin >= Amount_Player_3_Jackson)
		{
			Player_Button_List[1].SetPlayerUnLockSuccessFull ();
			TotalCoin -= Amount_Player_3_Jackson;
			////Save Coins
			GameManager.Instance.SetCoinCount(TotalCoin + Coins_Local_Earned);
		}
		else{
			UserPopUp.Instance.Show_User_Dialog(true,4);
		}
	}

	public void Onclick_Player_4_Unlock()
	{
		SoundManager.Instance.Play_ButtonClickSound ();
		if(TotalCoin >= Amount_Player_4_Gorge)
		{
			Player_Button_List[2].SetPlayerUnLockSuccessFull ();
			TotalCoin -= Amount_Player_4_Gorge;
			////Save Coins
			GameManager.Instance.SetCoinCount(TotalCoin + Coins_Local_Earned);
		}
		else{
			UserPopUp.Instance.Show_User_Dialog(true,4);
		}
	}

	public void Onclick_Player_5_Unlock()
	{
		SoundManager.Instance.Play_ButtonClickSound ();
		if(TotalCoin >= Amount_Player_5_NinjaKid)
		{
			Player_Button_List[3].SetPlayerUnLockSuccessFull ();
			TotalCoin -= Amount_Player_5_NinjaKid;
			////Save Coins
			GameManager.Instance.SetCoinCount(TotalCoin + Coins_Local_Earned);
		}
		else{
			UserPopUp.Instance.Show_User_Dialog(true,4);
		}
	}

	public void Onclick_Player_6_Unlock()
	{
		SoundManager.Instance.Play_ButtonClickSound ();
		if(TotalCoin >= Amount_Player_6_Grandpa)
		{
			Player_Button_List[4].SetPlayerUnLockSuccessFull ();
			TotalCoin -= Amount_Player_6_Grandpa;
			////Save Coins
			GameManager.Instance.SetCoinCount(TotalCoin + Coins_Local_Earned);
		}
		else{
			UserPopUp.Instance.Show_User_Dialog(true,4);
		}

	}
        
    public void EnableorDisableMainUI(bool value)
    {
        // IsEnabled changes only while the panel is visible, so a hidden panel stays as it is.
        if(MainObject.GetComponent<dfPanel>().IsVisible)
            MainObject.GetComponent<dfPanel>().IsEnabled = value;
    }

	public void ShowHide_MainUI(bool Show)
	{

        // While the game follows the player, Show is ignored: the menu is hidden, dialog 7, the
        // pause UI and the game-over menu are shown, and the method returns before IsMainMenu and
        // the player objects are updated.
        if (GameManager.Instance.GameFollowingPlayer)
        {
            MainObject.SetActive(false);

            MainObject.GetComponent<dfPanel>().enabled = false;
            MainObject.GetComponent<dfPanel>().IsEnabled = false;
            MainObject.GetComponent<dfPanel>().IsVisible = false;

            UserPopUp.Instance.Show_User_Dialog(true,7);
            GameManager.Instance.ShowHide_PauseUI(true);
            GameOver_Controller.Instance.ShowHide_GameOverMenu(true);

            return;
        }

        MainObject.SetActive(Show);

        MainObject.GetComponent<dfPanel>().enabled = Show;
        MainObject.GetComponent<dfPanel>().IsEnabled = Show;
        MainObject.GetComponent<dfPanel>().IsVisible = Show;

        GameManager.Instance.ShowHide_PauseUI(false);
        GameOver_Controller.Instance.ShowHide_GameOverMenu(false);


        IsMainMenu = Show;
        AllPlayerObject.SetActive(Show);

        if (Show && PluginManager.Instance != null)
        {
            PluginManager.Instance.ShowTopBannerAd();
            if (!PluginManager.Instance.isTopBannerAdLoaded())
            {
                    Vector3 pos = TopPanel.localPosition;
                    pos.y = 0.8125f;
                    TopPanel.localPosition = pos;
            }
        }

        if (Show)
        {
            // Totals are reloaded from GameManager each time the menu is shown, before the
            // free-coin button is rechecked.
            TotalCoin = GameManager.Instance.GetTotalCoins();
            TotalStar = GameManager.Instance.GetTotalStars();

            CheckForFreeCoinButton(false);
        }
	}
}
