/*
 * Adds two keys to the stored key total each time its reward button is clicked.
 */
using UnityEngine;

public class Reward_HealthKits : MonoBehaviour
{
    public void OnClick_RewardButton()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        int KeyCount = GameManager.Instance.GetTotalKeys();
        KeyCount += 2;
        GameManager.Instance.SetKeyCount(KeyCount);
    }
}
