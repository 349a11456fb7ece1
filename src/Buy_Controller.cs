/*
 * Shows and hides the coin purchase panel, sends its buy buttons to the plugin's purchase calls,
 * and credits coins through Shop_Controller when a success or video reward callback arrives. A buy
 * click sets the panel's IsEnabled to false, and each success or error callback sets it back to
 * true and closes the panel. Other scripts reach it through the static Instance set in Awake.
 */
using UnityEngine;
public class Buy_Controller : MonoBehaviour {

		const string text="Not enough coins";

    public static Buy_Controller Instance;

    public GameObject MainObject;
    public bool IsBuyCoinsVisible;

    public dfButton button_FreeCoins;

    void Awake() {
        Instance = this;
    }

    void Start() {
        // Starts hidden, which also sets the shop's opacity to 1.
        ShowHide_Buy_Coins(false,false);
    }

    public void ShowHide_Buy_Coins(bool Show, bool notEnoughCoins)
    {
        IsBuyCoinsVisible = Show;

        if(Show)
        {
            // Dims the shop behind to 0.6 opacity while the panel is open, and the hide branch
            // restores it to 1.
            Shop_Controller.Instance.OpcacityChange(0.6f);

            // FindChild looks only at direct children of MainObject, so the Lbl_Desc label must
            // sit directly under it or the next lines throw on a null child.
            Transform child=MainObject.transform.FindChild("Lbl_Desc");

            if(notEnoughCoins)
            {
                child.gameObject.GetComponent<dfLabel>().Text="Not enough coins, Buy some"; 
            }
            else
            {
                child.gameObject.GetComponent<dfLabel>().Text="Online Store - Purchase Coins";  
            }

        }
        else
        {
            Shop_Controller.Instance.OpcacityChange(1f);
        }

        // Showing and hiding always set the GameObject's active state and the dfPanel's enabled,
        // IsEnabled and IsVisible flags together to the same value.
        MainObject.SetActive(Show);

        MainObject.GetComponent<dfPanel>().enabled=Show;
        MainObject.GetComponent<dfPanel>().IsEnabled=Show;
        MainObject.GetComponent<dfPanel>().IsVisible=Show;
    }

    public void OnClick_Cancel()
    {
        ShowHide_Buy_Coins(false,false);
    }

    public void OnClikc_FreeCoins()
    {
    }

    public void OnClick_Buy_1()
    {
        // A click is ignored with no message once the balance exceeds 160000 coins.
        if(Shop_Controller.Instance.GetCoinCount()>160000)
            return;    

        MainObject.GetComponent<dfPanel>().IsEnabled=false;
        PluginManager.Instance.buy_coins_1();
        
    }
    public void OnClick_Buy_2()
    {
        if(Shop_Controller.Instance.GetCoinCount()>160000)
            return;    

        MainObject.GetComponent<dfPanel>().IsEnabled=false;
        PluginManager.Instance.buy_coins_1();
        
    }
    public void OnClick_Buy_3()
    {
        if(Shop_Controller.Instance.GetCoinCount()>160000)
            return;    

        MainObject.GetComponent<dfPanel>().IsEnabled=false;
        PluginManager.Instance.buy_coins_1();
    }

    /// <summary>
    /// Credits the given reward the same way as a purchase success and closes the panel, logging
    /// the same text as pack one.
    /// </summary>
    public void AddVideoRewardCoins(int reward)
    {
        Debug.Log ("Purchase_Buy_Coins_1_Successfull");

        Shop_Controller.Instance.add_purchased_coins(reward);
        MainObject.GetComponent<dfPanel>().IsEnabled=true;
        ShowHide_Buy_Coins(false,false);
    }

    public void Purchase_Buy_Coins_1_Successfull()
    {
        Debug.Log ("Purchase_Buy_Coins_1_Successfull");

        // The three success callbacks credit 10000, 35000 and 75000 coins respectively.
        Shop_Controller.Instance.add_purchased_coins(10000);
        MainObject.GetComponent<dfPanel>().IsEnabled=true;
        ShowHide_Buy_Coins(false,false);
    }
    
    public void Purchase_Buy_Coins_2_Successfull()
    {
        Debug.Log ("Purchase_Buy_Coins_2_Successfull");

        Shop_Controller.Instance.add_purchased_coins(35000);
        MainObject.GetComponent<dfPanel>().IsEnabled=true;
        ShowHide_Buy_Coins(false,false);
    }

    public void Purchase_Buy_Coins_3_Successfull()
    {
        Debug.Log ("Purchase_Buy_Coins_3_Successfull");
        
        Shop_Controller.Instance.add_purchased_coins(75000);
        MainObject.GetComponent<dfPanel>().IsEnabled=true;
        ShowHide_Buy_Coins(false,false);
    }

    /// <summary>
    /// No coins are added on error; input is restored and the panel closes.
    /// </summary>
    public void Purchase_Buy_Coins_Error()
    {
        Debug.Log ("Purchase_Buy_Coins_Error");
        MainObject.GetComponent<dfPanel>().IsEnabled=true;
        ShowHide_Buy_Coins(false,false);
    }
}
