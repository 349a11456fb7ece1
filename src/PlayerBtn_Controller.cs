using UnityEngine;

/// <summary>
/// Unlock button of one runner (runners 2 to 6); hidden once its runner is unlocked.
/// </summary>
public class PlayerBtn_Controller : MonoBehaviour 
{
	// Runner index as PlayerManager counts it: 1 is the second runner, 5 the sixth.
	public int PlayerIndex = 1;
	
	void Start()
	{
		if(PlayerManager.Instance.IsPlayerUnlocked(PlayerIndex))
		{
			gameObject.SetActive(false);
		}
	}
	
	public void SetPlayerUnLockSuccessFull()
	{
		PlayerManager.Instance.SetPlayerUnlocked(PlayerIndex);
		PlayerManager.Instance.SetSelectedIndex(PlayerIndex);
		
		SoundManager.Instance.Play_UnLockSound();
		
		gameObject.SetActive(false);
	}
}
