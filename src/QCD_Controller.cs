/*
 * Handles the back key and a rotating set of four quit dialogs. The dialog index and counters are
 * stored in PlayerPrefs. Rating, sharing, quitting, or cancelling several times moves the stored
 * index on, so a later launch shows the next dialog. The index in use is re-read each time the
 * dialog opens. Once both rate and share have been clicked, dialog 0 is always used.
 */
using UnityEngine;

public class QCD_Controller : MonoBehaviour
{
    public bool IsQCDVisible;
    public static QCD_Controller Instance;

    private Transform[] QCD_Array;
    private static string KEY_POPUP_INDEX = "KEY_QCD_POPUP_INDEX";
    private static string KEY_POPUP_CANCEL_COUNT = "KEY_POPUP_CANCEL_COUNT";

    private static string KEY_Rate_Game_Is_Clicked = "KEY_Rate_Game_Is_Clicked";
    private static string KEY_Share_Game_Clicked = "KEY_Share_Game_Clicked";

    /// <summary>
    /// Index of the dialog now open; ShowHide_QCD(false) hides the same index that was shown.
    /// </summary>
    private int QCD_INDEX;     

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Expects children named UI_QCD_0 to UI_QCD_3, all hidden at start.
        QCD_Array = new Transform[4];
        for (int i = 0; i < QCD_Array.Length; i++)
        {
            QCD_Array[i] = transform.FindChild("UI_QCD_" + i);
            QCD_Array[i].gameObject.SetActive(false);
        }
        QCD_INDEX = 0;
    }

    void LateUpdate()
    {
        // Back key priority: close the quit dialog, then any user popup, then open the quit dialog
        // on the main menu, and otherwise hand the key to the ad wrapper, the shop, or the
        // game-over screen.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (IsQCDVisible)
                ShowHide_QCD(false);
            else if(UserPopUp.Instance.IsUPUVisible)
            {
                UserPopUp.Instance.Hide_User_Dialog();
            }
            else if (MainUI_Controller.Instance.IsMainMenu)
            {
                if (!IsQCDVisible)
                    ShowHide_QCD(true);
            }
            else
            {
                // When the ad wrapper reports it handled the press, nothing else reacts to it.
                if (ChartboostWrapper.Instance.backPressHandled())
                    return;

                if(Shop_Controller.Instance.IsShopVisible)
                {
                    Shop_Controller.Instance.OnClick_BackButton();
                }
                else if(GameOver_Controller.Instance.isGameOverVisible)
                {
                    GameOver_Controller.Instance.OnClick_GoHome();
                }

            }
        }
    }

    public void ShowHide_QCD(bool Show)
    {
        if (Show)
        {
            int iRateGameClicked = PlayerPrefs.GetInt(KEY_Rate_Game_Is_Clicked, 0);
            int iShareGameClicked = PlayerPrefs.GetInt(KEY_Share_Game_Clicked, 0);

            if (iRateGameClicked >= 1 && iShareGameClicked >= 1)
            {
                QCD_INDEX = 0; // Show Quit Request for any Number of Launches after having clicked atleast once each of Rate and ShareGame buttons
            }
            else if (GameManager.Instance.GameLaunches > 1)
            {
                // The stored index only applies after the first launch; on the first launch the
                // current index is kept.
                QCD_INDEX = PlayerPrefs.GetInt(KEY_POPUP_INDEX, 0);

                // Wraps back to 0 after the last dialog and writes the wrapped value back.
                if (QCD_INDEX >= QCD_Array.Length)
                {
                    QCD_INDEX = 0;
                    PlayerPrefs.SetInt(KEY_POPUP_INDEX, QCD_INDEX);
                }
            }
        }

        IsQCDVisible = Show;

        QCD_Array[QCD_INDEX].gameObject.SetActive(Show);
        QCD_Array[QCD_INDEX].gameObject.GetComponent<dfPanel>().IsEnabled = Show;
        QCD_Array[QCD_INDEX].gameObject.GetComponent<dfPanel>().IsVisible = Show;
    }

    public void MoveToNextIndex()
    {
        // Only the stored value moves; the next ShowHide_QCD(true) picks it up. The cancel counter
        // starts over for the new dialog.
        PlayerPrefs.SetInt(KEY_POPUP_INDEX, QCD_INDEX + 1);
        PlayerPrefs.SetInt(KEY_POPUP_CANCEL_COUNT, 0);
    }

    public void Cancel_Click_Count()
    {
        int ClickCount = PlayerPrefs.GetInt(KEY_POPUP_CANCEL_COUNT, 0);
        PlayerPrefs.SetInt(KEY_POPUP_CANCEL_COUNT, ClickCount + 1);
        // The count is read before it is incremented. Stored values 0 to 4 just increment; on the
        // sixth cancel the stored 5 passes the test, and MoveToNextIndex then sets the counter
        // back to 0.
        if (ClickCount >= 5)
            MoveToNextIndex();
    }

    public void OnClick_No()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        ShowHide_QCD(false);
        Cancel_Click_Count();
    }

    public void OnClick_Yes()          // Quit Game
    {
        SoundManager.Instance.Play_ButtonClickSound();
        Application.Quit();
        MoveToNextIndex();
    }

    public void OnClick_No_QuitGame()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        Cancel_Click_Count();
        Application.Quit();
    }

    public void OnClick_RateGame()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.RateApp();
        MoveToNextIndex();
        PlayerPrefs.SetInt(KEY_Rate_Game_Is_Clicked, 1);
    }

    public void OnClick_ShareGameOnFB()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.shareGameOnFB();
        MoveToNextIndex();
        PlayerPrefs.SetInt(KEY_Share_Game_Clicked, 1);
    }

    public void OnClick_ShareGame()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.shareGame();
        MoveToNextIndex();
        PlayerPrefs.SetInt(KEY_Share_Game_Clicked, 1);
    }

}
