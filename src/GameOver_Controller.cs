/*
 * Drives the end-of-run screen. InitiateGameOver shows the panel, copies the run's numbers from
 * GameManager into fields, and saves the new coin and star totals, any higher score and a
 * leaderboard entry in one step. Half a second later an invoked method starts a coroutine that
 * moves the earned coins and stars into the totals in chunks each frame, raising the score as it
 * goes. LateUpdate redraws the high-score label while the panel is up. Reset_SO hides everything
 * and zeroes the counters before the next run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Game-over screen. Totals and the high score are saved as soon as the run ends, and only
/// afterwards does it animate the on-screen tallies, counting up as the amounts earned drain.
/// </summary>
public class GameOver_Controller : MonoBehaviour
{
    public GameObject MainObject;

    public Transform LabelTotalCoins;
    public Transform LabelLocalScore;
    public Transform LabelLocalCoins;
    public Transform NewHighScore;
    public Transform Confetti;
    public Transform AppPromo;

    /// <summary>
    /// These are the values the count-up changes: Coins_Total, Stars_Total and Score_Local rise
    /// while the two *_Earned fields below fall.
    /// </summary>
    public int Coins_Total;
    public int Stars_Total;
    public int Score_Local;
    public int Coins_Local;
    public int Stars_Local;

    public Transform Ad_Title, Ad_Desc, Ad_Icon;
    /// <summary>
    /// Amounts still to be moved into the totals; SaveGameInitially reads them in full before the
    /// animation drains them to zero.
    /// </summary>
    private int Coins_Local_Earned;
    private int Stars_Local_Earned;

    /// <summary>
    /// Per-step increments from UpdateIncrimentValues: index 0 is coins, 1 is stars, 2 is score.
    /// </summary>
    int[] Inc_Values;
    private bool IsNewHighScore = false;

    public bool isGameOverVisible = false;
    public static GameOver_Controller Instance;

    private string Ad_Click_Url_1 = "market://details?id=com.zalsavel.android.cars.traffic.city";
    private string default_Img_Url_1 = "http://lh3.googleusercontent.com/hWInrDl95DmBbrVSbDvglzhM0dqsalEqW7-o05RCKuUb-7_WyZLlmvPlfELLs6_Zn0U=w300";

    private string Ad_Click_Url_2 = "market://details?id=com.zalsavel.android.bravo.pandora";
    private string default_Img_Url_2 = "http://lh3.googleusercontent.com/hWInrDl95DmBbrVSbDvglzhM0dqsalEqW7-o05RCKuUb-7_WyZLlmvPlfELLs6_Zn0U=w300";

    private string Ad_Click_Url_PaidApp = "market://details?id=com.paid.skate.cruiser";
    private string default_Img_Url_PaidApp = "http://lh3.googleusercontent.com/hWInrDl95DmBbrVSbDvglzhM0dqsalEqW7-o05RCKuUb-7_WyZLlmvPlfELLs6_Zn0U=w300";

    public bool ShowingPromoAd = false;
    private bool firstTime = true;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Reset_SO();
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    public void UpdateAd()
    {
        // Cleared first so a promo flag from an earlier call doesn't survive a fetch that returns
        // no title or a missing plugin manager.
        ShowingPromoAd = false;

        if (PluginManager.Instance == null)
            return;

        string title = PluginManager.Instance.getPromoTitle();
        if (title != null && title.Length > 0)
        {
            ShowingPromoAd = true;
            Ad_Title.GetComponent<dfLabel>().Text = title;
            Ad_Icon.GetComponent<dfWebSprite>().URL = PluginManager.Instance.getPromoIconUrl();
            // Replaces the first promo link, so OnClick_PromoAd_1 then opens the fetched click
            // URL.
            Ad_Click_Url_1 = PluginManager.Instance.getPromoClickUrl();
        }

    }

    void LateUpdate()
    {
        if (!isGameOverVisible)
            return;

        if (IsNewHighScore)
        {
            NewHighScore.GetComponent<dfLabel>().Text = "New High Score";
            // PingPong(Time.time, 1) goes from 0 to 1 and back every two seconds, so the label
            // fades in and out.
            NewHighScore.GetComponent<dfLabel>().Opacity = Mathf.PingPong(Time.time, 1);
        }
        else
        {
            NewHighScore.GetComponent<dfLabel>().Opacity = 1;
            // By now the max score already includes this run, because SaveGameInitially stored any
            // higher score when the panel opened.
            NewHighScore.GetComponent<dfLabel>().Text = " HighScore : " + GameManager.Instance.GetMaxScore() + " ";
        }
    }

    void SaveGameInitially()
    {
        int TotalCoin = Coins_Total + Coins_Local_Earned;
        int TotalStar = Stars_Total + Stars_Local_Earned;
        // Matches the score the animation will reach. Example: score 200, 10 coins, 2 stars,
        // multiplier 2 gives 200 + (10 + 10) * 2 = 240.
        int CurrentScore = Score_Local + (Coins_Local_Earned + (5 * Stars_Local_Earned)) * GameManager.Coins_Multiplier_For_Score;

        GameManager.Instance.SetCoinCount(TotalCoin);
        GameManager.Instance.SetStarCount(TotalStar);

        // Strictly greater, so tying the old best does not count as a new high score.
        if (CurrentScore > GameManager.Instance.GetMaxScore())
        {
            IsNewHighScore = true;
            GameManager.Instance.SetMaxScore(CurrentScore);
        }

        // Submitted after every run, not only on a new high score.
        PluginManager.Instance.SubmitScoreToLeaderBoard(CurrentScore);
    }

    void WaitStartAnimateSnC()
    {
        // CancelInvoke clears every pending Invoke on this component, so an extra queued call
        // can't start a second count-up.
        CancelInvoke();
        StartCoroutine("AnimateScoreAndCoin");
    }

    IEnumerator AnimateScoreAndCoin()
    {
        if (Coins_Local_Earned > 0)
            SoundManager.Instance.Play_CounterSound(true);

        Coins_Local = 0;
        // Thanks to the Ceil in UpdateIncrimentValues, each frame with a nonzero deltaTime moves
        // at least one coin or star while any remain.
        while (Coins_Local_Earned > 0 || Stars_Local_Earned > 0)
        {
            Inc_Values = UpdateIncrimentValues(Coins_Local_Earned, Stars_Local_Earned);

            Coins_Total += Inc_Values[0];
            Score_Local += Inc_Values[2];
            Stars_Total += Inc_Values[1];

            Coins_Local_Earned -= Inc_Values[0];
            Coins_Local += Inc_Values[0];
            Stars_Local_Earned -= Inc_Values[1];
            Stars_Local += Inc_Values[1];

            yield return new WaitForSeconds(0.01f);
        }

        SoundManager.Instance.Play_CounterSound(false);

        if (IsNewHighScore)
            if (GameManager.Instance.GetMaxScore() > 300)   // Never Show NewHighScore For Scores Less Than 300
                ShowHide_NewHighScore(true);
    }

    public void InitiateGameOver()
    {
        ShowHide_GameOverMenu(true);
        // Has to run before SaveGameInitially, which reads the fields this fills.
        GetValuesFromGameManager();
        SaveGameInitially();

        PluginManager.Instance.ShowTopBannerAd();
        PluginManager.Instance.ShowFullScreenAd();

        // Only the first game over fetches the promo here; Reset_SO fetches it again on every
        // reset.
        if (firstTime)
        {
            UpdateAd();
            firstTime = false;
        }

        Invoke("WaitStartAnimateSnC", 0.5f); // Delay to avoid lag after Game Over
    }

    void GetValuesFromGameManager()
    {
        Coins_Total = GameManager.Instance.GetTotalCoins();
        Stars_Total = GameManager.Instance.GetTotalStars();
        Score_Local = GameManager.Instance.GetLocalScore();
        Coins_Local_Earned = GameManager.Instance.GetLocalCoins();
        Stars_Local_Earned = GameManager.Instance.GetLocalStars();
    }

    public void ShowHide_GameOverMenu(bool Show)
    {
        isGameOverVisible = Show;
        MainObject.SetActive(Show);
        MainObject.GetComponent<dfPanel>().enabled = Show;
        MainObject.GetComponent<dfPanel>().IsEnabled = Show;
        MainObject.GetComponent<dfPanel>().IsVisible = Show;

        // The share promo is hidden whenever the panel is shown or hidden; only OnClick_ShareScore
        // turns it on.
        AppPromo.gameObject.SetActive(false);

        if (Show)
            GameManager.Instance.GameReplayCount++;
    }

    public bool isGameOverScreenVisible()
    {
        return isGameOverVisible;
    }

    void ShowHide_NewHighScore(bool Show)
    {
        // The label is switched on in both cases; only the confetti follows Show.
        NewHighScore.GetComponent<dfLabel>().enabled = true;
        NewHighScore.GetComponent<dfLabel>().IsEnabled = true;
        NewHighScore.GetComponent<dfLabel>().IsVisible = true;

        Confetti.gameObject.SetActive(Show);
        if (Show)
            Confetti.GetComponent<ParticleSystem>().Play();
        else
            Confetti.GetComponent<ParticleSystem>().Stop();
    }

    public void OnClick_GoHome()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        // Reset_SO hides the panel and clears the tallies before the main menu comes back.
        Reset_SO();
        Mgr_Missions.Instance.DisableMissionPopUp();
        Mgr_DailyMissions.Instance.DisableMissionPopUp();
        MainUI_Controller.Instance.ShowHide_MainUI(true);
    }

    public void OnClick_StartRun_Again()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.showBottomBannerAd();
        Reset_SO();
        Mgr_Missions.Instance.DisableMissionPopUp();
        Mgr_DailyMissions.Instance.DisableMissionPopUp();
        Mgr_DailyMissions.Instance.CheckIsTodaysMissionOn();
        MainUI_Controller.Instance.ShowHide_MainUI(false);
        // The start runs last, after the popups are closed and the main UI is hidden.
        GameManager.Instance.StartGame();
    }

    public void OnClick_ShareScore()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.HideTopBannerAd();
        PluginManager.Instance.HideBottomBannerAd();

        // The promo shows for two seconds while the screenshot is taken, with the banners hidden.
        AppPromo.gameObject.SetActive(true);
        StartCoroutine(HideAppPromo());

        TakeScreenShot.Instance.TakeHiResShot();
    }

    public void OnClick_Leaderboard()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.OnClickLeaderBoard();
    }

    public void OnClick_PromoAd_1()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.openUrl(Ad_Click_Url_1);
    }

    public void OnClick_PromoAd_2()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.openUrl(Ad_Click_Url_2);
    }

    public void OnClick_PromoAd_PaidApp()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.openUrl(Ad_Click_Url_PaidApp);
    }

    public void OnClickVideoAd_For_HealthKit()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.ShowRewardVideo_ForFreeHealthKit();
    }

    IEnumerator HideAppPromo()
    {
        yield return new WaitForSeconds(2);
        AppPromo.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the screen to its idle state; it runs from Start and from both exit buttons.
    /// </summary>
    public void Reset_SO()
    {
        ShowHide_GameOverMenu(false);
        ShowHide_NewHighScore(false);

        IsNewHighScore = false;
        Coins_Local = 0;
        Coins_Local_Earned = 0;
        Coins_Total = 0;
        Score_Local = 0;
        Stars_Total = 0;
        Stars_Local = 0;

        UpdateAd();
    }

    /// <summary>
    /// Each step moves a deltaTime/0.5 share of what remains, rounded up. Example: deltaTime 0.02
    /// and 100 coins left give 0.04 * 100 = 4 coins, so the amount left shrinks by a fixed fraction
    /// each frame. Score uses the same weights as SaveGameInitially.
    /// </summary>
    int[] UpdateIncrimentValues(int CollectedCoin, int CollectedStar)
    {
        int[] values = new int[3];

        float mul = Time.deltaTime / 0.5f;
        float IncVelCoin = mul * CollectedCoin;
        float IncVelStar = mul * CollectedStar;

        int IncCoin = (int)Mathf.Ceil(IncVelCoin);
        int IncStar = (int)Mathf.Ceil(IncVelStar);

        values[0] = IncCoin;
        values[1] = IncStar;
        values[2] = (values[0] + (5 * values[1])) * GameManager.Coins_Multiplier_For_Score;

        return values;
    }
}
