/*
 * Chooses which single ad button the panel shows each time it is enabled. A rewarded video button
 * wins when a video is ready. Otherwise the first promo shows if the game-over screen is showing a
 * promo. Otherwise one of three buttons shows in rotation, with the rotation position kept in
 * PlayerPrefs so it carries across sessions.
 */
using UnityEngine;
public class AdPanelController : MonoBehaviour {
		public GameObject PromoButton_1,PromoButton_2,PaidAppButton_3;
    public GameObject VideoAdButton;
    int index;
    string Key_Index = "Key_Index_AdPanel";
    void OnEnable()	{
        Reset();
    }
    public void Reset()	{
        index = PlayerPrefs.GetInt(Key_Index, 0);
				
        PromoButton_1.SetActive(false);
        PromoButton_2.SetActive(false);
        PaidAppButton_3.SetActive(false);
        VideoAdButton.SetActive(false);
        if(PluginManager.Instance.isVideoReady_ForFreeHealthKits())
        {
            VideoAdButton.SetActive(true);
        }
        else if(GameOver_Controller.Instance!=null && GameOver_Controller.Instance.ShowingPromoAd)
        {
            index=0;
            PromoButton_1.SetActive(true);
        }
        else
        {
            // The saved value is one past the last button shown, so after the third button (index
            // 2) it reads back as 3 and wraps to 0 here.
            if(index>2)
                index=0;

            if(index==0){
                PromoButton_1.SetActive(true);
            }else if(index==1){
                PromoButton_2.SetActive(true);
            }
            else{
                PaidAppButton_3.SetActive(true);
            }
            PlayerPrefs.SetInt(Key_Index,index+1);
        }
    }
}
