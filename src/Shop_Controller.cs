using UnityEngine;

/// <summary>
/// Shop screen reached from the main menu; the coin store popup dims it and credits purchases
/// through it.
/// </summary>
public class Shop_Controller : MonoBehaviour {

	public GameObject MainObject;
	public bool IsShopVisible;

	public static Shop_Controller Instance;

	void Awake()
	{
		Instance = this;
	}

	void Start ()
	{
		ShowHide_ShopMenu (false);
	}

	public void ShowHide_ShopMenu(bool Show)
	{
		IsShopVisible = Show;

		MainObject.SetActive(Show);
		MainObject.GetComponent<dfPanel>().enabled = Show;
		MainObject.GetComponent<dfPanel>().IsEnabled = Show;
		MainObject.GetComponent<dfPanel>().IsVisible = Show;
	}

	public void OnClick_BackButton()
	{
		SoundManager.Instance.Play_ButtonClickSound();
		ShowHide_ShopMenu (false);
		// The centre point brings the main UI back.
		MMCamera_Controller.Instance.MoveToPoint (MMCamera_Controller.TargetCamPoint.TowardsCentre);
	}

	public void OnClick_BuyCoins()
	{
		SoundManager.Instance.Play_ButtonClickSound();
		Buy_Controller.Instance.ShowHide_Buy_Coins(true, false);
	}

	public void OpcacityChange(float Value)
	{
		MainObject.GetComponent<dfPanel>().Opacity = Value;
	}

	public int GetCoinCount()
	{
		return GameManager.Instance.GetTotalCoins();
	}

	public void add_purchased_coins(int Coins)
	{
		int totalCoins = GetCoinCount() + Coins;
		GameManager.Instance.SetCoinCount(totalCoins);
		Debug.Log("Shop_Controller : Coins Added " + Coins + " Total " + totalCoins);
	}
}
