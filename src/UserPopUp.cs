/*
 * Manages a list of popup dialogs chosen by index. One at a time is tracked as active, and every
 * button handler hides that one. IsUPUVisible tells the back-key handler in QCD_Controller whether
 * a popup should be closed. Some handlers also call the plugin for rating, sharing, reward videos
 * or a full-screen ad.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UserPopUp : MonoBehaviour
{
    public bool IsUPUVisible;
    public static UserPopUp Instance;

    private static string KEY_POPUP_INDEX = "KEY_UPU_POPUP_INDEX";

    public List<GameObject> UserDialog_List;
    private GameObject ActiveDialog;

    void Awake()
    {
        Instance = this;
    }


    void Start()
    {
        // Each dialog needs a dfPanel component; all start hidden and disabled.
        for (int i = 0; i < UserDialog_List.Count; i++)
        {
            UserDialog_List[i].SetActive(false);
            UserDialog_List[i].GetComponent<dfPanel>().IsEnabled = false;
            UserDialog_List[i].GetComponent<dfPanel>().IsVisible = false;
        }
    }

    public void Show_User_Dialog(bool Show, int index)
    {
        // Indexes past the end are ignored, leaving visibility and the active dialog unchanged.
        if (index >= UserDialog_List.Count)
            return;

        IsUPUVisible = Show;

        UserDialog_List[index].SetActive(Show);
        UserDialog_List[index].GetComponent<dfPanel>().IsEnabled = Show;
        UserDialog_List[index].GetComponent<dfPanel>().IsVisible = Show;

        if(Show)
        {
            if(index == 1)
            {
                // Dialog 1 must carry a FreeCoinPopUp component, whose transition starts each time
                // it is shown.
                UserDialog_List[index].GetComponent<FreeCoinPopUp>().StartTransition();
            }

            // Only the most recent dialog is tracked, so showing a second one without hiding the
            // first leaves the first on screen after Hide_User_Dialog.
            ActiveDialog = UserDialog_List[index];
            if (index == 7) // InGameTutorial !! No More PopUp Notification, Just Show.
                IsUPUVisible = false;
        }
    }

    /// <summary>
    /// The active reference is kept after hiding, so calling this again just hides the same dialog
    /// again.
    /// </summary>
    public void Hide_User_Dialog()
    {
        IsUPUVisible = false;

        if(ActiveDialog != null)
        {
            ActiveDialog.SetActive(false);
            ActiveDialog.GetComponent<dfPanel>().IsEnabled = false;
            ActiveDialog.GetComponent<dfPanel>().IsVisible = false;
        }
    }

    public void OnClick_Cancel_PromoAd()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        Hide_User_Dialog();
        // Cancelling this dialog shows a full-screen ad afterwards.
        PluginManager.Instance.ShowFullScreenAd();
    }

    public void OnClick_CancelDialog()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        Hide_User_Dialog();
    }

    public void OnClick_NoThanks()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        Hide_User_Dialog();
    }

    public void OnClick_RateGame()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.RateApp();
        Hide_User_Dialog();
    }

    public void OnClick_ShareGameOnFB()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.shareGameOnFB();
        Hide_User_Dialog();
    }

    public void OnClick_ShareHighScoreOnFB()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        int Score = GameManager.Instance.GetMaxScore();
        // Shares the stored best score, not the score of the last run.
        PluginManager.Instance.shareMyScoreOnFB(Score);
        Hide_User_Dialog();
    }

    public void OnClick_ShareGame()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.shareGame();
        Hide_User_Dialog();
    }

    public void OnClick_WatchRewardVideo_For_Coins()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        PluginManager.Instance.ShowRewardVideo_ForFreeCoins();
        Hide_User_Dialog();
    }

    public void OnClick_Cancel_RequestDialog()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        Hide_User_Dialog();
    }

    public void OnClick_CollectFreeCoins()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        Hide_User_Dialog();
        MainUI_Controller.Instance.FreezeFreeCoinsButton(500);
    }
}
