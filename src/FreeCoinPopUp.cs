/*
 * Runs the free-coin popup. The player taps a button, a random coin reward is rolled and shown,
 * and the collect button closes the dialog and passes the reward to MainUI_Controller. OnEnable
 * resets the popup to the button view each time it opens. StartTransition animates the four
 * buttons trading places, 1 with 4 and 2 with 3, over TransitionDuration seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FreeCoinPopUp : MonoBehaviour {

	  public GameObject PanelButton, PanelCollect;

    public GameObject Btn_1,Btn_2,Btn_3,Btn_4;

    Vector3 Btn_1_Pos_Source,Btn_1_Pos_Destination;
    Vector3 Btn_2_Pos_Source,Btn_2_Pos_Destination;
    Vector3 Btn_3_Pos_Source,Btn_3_Pos_Destination;
    Vector3 Btn_4_Pos_Source,Btn_4_Pos_Destination;

    private float TimeValue, TransitionDuration = 1.0f;

    public dfLabel Congrats_Label;

    void OnEnable()
    {
        PanelButton.SetActive(true);
        PanelCollect.SetActive(false);
    }

    /// <summary>
    /// This is the reward passed on collect. It stays 100 until the first roll, and OnEnable does
    /// not reset it.
    /// </summary>
    int rewardCoin = 100;
		public void StartTransition()
		{
			// A coroutine cannot start on an inactive object, so the call is skipped while the
			// popup is hidden.
			if (gameObject.activeInHierarchy)
			{
				// All start and end positions are captured before any button moves, so each pair
				// lands exactly on the other's old place.
				Btn_1_Pos_Source = Btn_1.transform.position;
				Btn_1_Pos_Destination = Btn_4.transform.position;
				Btn_2_Pos_Source = Btn_2.transform.position;
				Btn_2_Pos_Destination = Btn_3.transform.position;

				Btn_3_Pos_Source = Btn_3.transform.position;
				Btn_3_Pos_Destination = Btn_2.transform.position;
				Btn_4_Pos_Source = Btn_4.transform.position;
				Btn_4_Pos_Destination = Btn_1.transform.position;

				StartCoroutine("MakeTransition");
			}
		}
		public void OnClick_FreeCoinButton()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        // The roll is 0..19 with equal odds. Rolls 0–5 give 200 to 450 in steps of 50, 6–8 give
        // 500, 9–10 give 600, and 15–19 give 650, 750, 800, 850 and 1000. Rolls 11–14 fall to the
        // default, so 250 comes up 5 times in 20 counting roll 1.
        int rewardRoll = Random.Range(0, 20);

        switch (rewardRoll)
        {
            case 0: rewardCoin = 200;
                break;
            case 1: rewardCoin = 250;
                break;
            case 2: rewardCoin = 300;
                break;
            case 3: rewardCoin = 350;
                break;
            case 4: rewardCoin = 400;
                break;
            case 5: rewardCoin = 450;
                break;
            case 6:
            case 7:
            case 8: rewardCoin = 500;
                break;
            case 9:
            case 10: rewardCoin = 600;
                break;
            case 15: rewardCoin = 650;
                break;
            case 16: rewardCoin = 750;
                break;
            case 17: rewardCoin = 800;
                break;
            case 18: rewardCoin = 850;
                break;
            case 19: rewardCoin = 1000;
                break;
            default: rewardCoin = 250;
                break;
        }
        Congrats_Label.Text = "Congrats !!\n\nYou Earned " + rewardCoin + " Free Coins";
        PanelButton.SetActive(false);
        PanelCollect.SetActive(true);
        SoundManager.Instance.Play_UnLockSound();
    }

    public void OnClick_CollectButton()
    {
        SoundManager.Instance.Play_ButtonClickSound();
        UserPopUp.Instance.Hide_User_Dialog();
        // The dialog is hidden before the reward is handed over, and no coins are added directly
        // here.
        MainUI_Controller.Instance.FreezeFreeCoinsButton(rewardCoin);
    }

    IEnumerator MakeTransition()
    {
        TimeValue = 0.0f;
        while (TimeValue < 1.0f)
        {
            // deltaTime is scaled time, so a paused game also pauses the swap; Lerp clamps the
            // overshoot on the last frame.
            TimeValue += Time.deltaTime / TransitionDuration;
            Btn_1.transform.position = Vector3.Lerp(Btn_1_Pos_Source, Btn_1_Pos_Destination, TimeValue);
            Btn_2.transform.position = Vector3.Lerp(Btn_2_Pos_Source, Btn_2_Pos_Destination, TimeValue);
            Btn_3.transform.position = Vector3.Lerp(Btn_3_Pos_Source, Btn_3_Pos_Destination, TimeValue);
            Btn_4.transform.position = Vector3.Lerp(Btn_4_Pos_Source, Btn_4_Pos_Destination, TimeValue);
            yield return null;
        }
    }
}
