/*
 * Offers a short chance to continue after a crash by spending keys. InitiateRestartChance opens
 * the popup and starts a three-second countdown in LateUpdate. Continuing before it ends spends
 * keys and doubles the next price. Running out of time starts the game over and sets the price
 * back to 1.
 */
using UnityEngine;

public class RestartChance_Controller : MonoBehaviour
{
    public static RestartChance_Controller Instance;

    public GameObject MainObject;
    public Transform LabelTotalKey, LabelReqKey;
    public Transform TimeOutBar;

    private int TotalKeyCount;
    /// <summary>
    /// Price of the next continue: 1, then 2, 4, 8 within a single run.
    /// </summary>
    public int NextKeyCount = 1;
    private bool RestartChanceInitiated;
    private bool IsRestartMenuShown;

    private float TimeOutValue;
    private float MaxTimeOutValue = 3f;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        ShowHide_RestartChancePopUp(false);
        TimeOutValue = MaxTimeOutValue;
        TimeOutBar.GetComponent<dfProgressBar>().MaxValue = MaxTimeOutValue;
    }

    void LateUpdate()
    {
        if (!IsRestartMenuShown)
            return;

        if (RestartChanceInitiated)
        {
            if (TimeOutValue > 0)
            {
                // The bar counts down from MaxTimeOutValue to zero in real frame time.
                TimeOutValue -= Time.deltaTime;
                TimeOutBar.GetComponent<dfProgressBar>().Value = TimeOutValue;
            }
            else
            {
                RestartChanceInitiated = false;
                // Timing out takes the start-over path, which resets the game and the price.
                Reset(true);
            }
        }
    }

    public void InitiateRestartChance()
    {
        TimeOutValue = MaxTimeOutValue;
        TotalKeyCount = GameManager.Instance.GetTotalKeys();

        GameManager.Instance.ShowHide_InGameUI(false);
        ShowHide_RestartChancePopUp(true);

        LabelTotalKey.GetComponent<dfLabel>().Text = "" + TotalKeyCount;
        LabelReqKey.GetComponent<dfLabel>().Text = "" + NextKeyCount;

        RestartChanceInitiated = true;      
    }

    public void ShowHide_RestartChancePopUp(bool Show)
    {
        IsRestartMenuShown = Show;
        MainObject.SetActive(Show);
        MainObject.GetComponent<dfPanel>().enabled = Show;
        MainObject.GetComponent<dfPanel>().IsEnabled = Show;
        MainObject.GetComponent<dfPanel>().IsVisible = Show;
    }

    public void OnClick_Continue()
    {
        // With too few keys the click does nothing, and the countdown keeps running.
        if (TotalKeyCount >= NextKeyCount)
        {
            SoundManager.Instance.Play_ButtonClickSound();
            RestartChanceInitiated = false;

            ShowHide_RestartChancePopUp(false);

            // The game is resumed before keys are spent, and the key count is stored afterwards.
            GameManager.Instance.ContinueReset();
            Reset(false);
           
            TotalKeyCount -= NextKeyCount;
            GameManager.Instance.SetKeyCount(TotalKeyCount);

            NextKeyCount *= 2;
        }
    }

    /// <summary>
    /// Closes the popup and refills the timer. Only a start-over also resets the game, restores
    /// background music and sets the price back to 1.
    /// </summary>
    void Reset(bool IsStartOver)
    {
        RestartChanceInitiated = false;
        ShowHide_RestartChancePopUp(false);
        if (IsStartOver)
        {
            GameManager.Instance.StartOverReset();
            MusicManager.Instance.SetGameMusicInBG();
        }

        TimeOutValue = MaxTimeOutValue;
        TimeOutBar.GetComponent<dfProgressBar>().MaxValue = MaxTimeOutValue;

        if (IsStartOver)
            NextKeyCount = 1;
    }
}
