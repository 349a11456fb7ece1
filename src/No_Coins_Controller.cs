/*
 * Controls a modal panel, hidden at start, that shows or hides as a whole, with a Cancel button
 * that closes it again.
 */
using UnityEngine;

public class No_Coins_Controller : MonoBehaviour
{
    public static No_Coins_Controller Instance;
    public GameObject MainObject, button_FreeCoins;
    public bool IsNoCoinsVisible;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        ShowHide_No_Coins(false);
    }

    public void ShowHide_No_Coins(bool Show)
    {
        IsNoCoinsVisible = Show;

        // The free-coins button is hidden when the panel opens, but only if it is assigned;
        // closing the panel leaves it as it is.
        if (Show && button_FreeCoins)
            button_FreeCoins.SetActive(false);

        MainObject.SetActive(Show);
        MainObject.GetComponent<dfPanel>().enabled = Show;
        MainObject.GetComponent<dfPanel>().IsEnabled = Show;
        MainObject.GetComponent<dfPanel>().IsVisible = Show;
    }

    public void OnClick_Cancel()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        ShowHide_No_Coins(false);
    }

    public void OnClikc_FreeCoins()
    {

    }

}
