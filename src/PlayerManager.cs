using UnityEngine;

/// <summary>
/// Keeps the selected and unlocked runners and browses the six runner stands on the main menu.
/// </summary>
public class PlayerManager : MonoBehaviour 
{
	const string KEY_SELECTED_PLAYER 	= "KEY_SELECTED_PLAYER";
	const string KEY_PLAYER_UNLOCKED 	= "KEY_PLAYER_UNLOCKED_";
	
	const int TOTAL_PLAYERS = 6;
	
	public static PlayerManager Instance;
	
	// The runner the menu camera is looking at.
	private int ShownIndex = 0;
	
	void Awake()
	{
		Instance = this;
	}
	
	public int getSelectedIndex()
	{
		return PlayerPrefs.GetInt(KEY_SELECTED_PLAYER, 0);
	}
	
	public void SetSelectedIndex(int Index)
	{
		PlayerPrefs.SetInt(KEY_SELECTED_PLAYER, Index);
		Debug.Log("PlayerManager : Selected Player " + (Index + 1));
	}
	
	/// <summary>
	/// The first runner is always unlocked.
	/// </summary>
	public bool IsPlayerUnlocked(int Index)
	{
		if(Index == 0)
			return true;
		
		return PlayerPrefs.GetInt(KEY_PLAYER_UNLOCKED + Index, 0) == 1;
	}
	
	public void SetPlayerUnlocked(int Index)
	{
		PlayerPrefs.SetInt(KEY_PLAYER_UNLOCKED + Index, 1);
		Debug.Log("PlayerManager : Unlocked Player " + (Index + 1));
	}
	
	public void PlayStartAnimation()
	{
		ShownIndex = getSelectedIndex();
		MMCamera_Controller.Instance.MoveCameraTo((MMCamera_Controller.PlayerPosition) ShownIndex);
	}
	
	public void SwipeLeft()
	{
		if(ShownIndex < TOTAL_PLAYERS - 1)
			ShowPlayer(ShownIndex + 1);
	}
	
	public void SwipeRight()
	{
		if(ShownIndex > 0)
			ShowPlayer(ShownIndex - 1);
	}
	
	/// <summary>
	/// Moves the menu camera to the runner's stand; a shown runner that is unlocked becomes the
	/// selected one.
	/// </summary>
	void ShowPlayer(int Index)
	{
		ShownIndex = Index;
		MMCamera_Controller.Instance.MoveCameraTo((MMCamera_Controller.PlayerPosition) ShownIndex);
		
		if(IsPlayerUnlocked(ShownIndex))
		{
			SetSelectedIndex(ShownIndex);
		}
	}
}
