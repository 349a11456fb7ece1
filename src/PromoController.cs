/*
 * Fills a promo panel from the plugin's promo data each time it is enabled; the install button
 * opens whichever link is current.
 */
using UnityEngine;

public class PromoController : MonoBehaviour
{
    public Transform Ad_Title;
    public Transform Ad_Desc;
    public Transform Ad_Icon;

    private string Ad_Click_Url_1 = "market://details?id=com.zalsavel.android.bravo.pandora";

    void OnEnable()
    {
        ShowPromoDetails();
    }

    void ShowPromoDetails()
    {
        string title = PluginManager.Instance.getPromoTitle();
        // With an empty or null title, the built-in click link and the panel's existing text are
        // left unchanged.
        if (title != null && title.Length > 0)
        {
            Ad_Title.GetComponent<dfLabel>().Text = title;
            Ad_Icon.GetComponent<dfWebSprite>().URL = PluginManager.Instance.getPromoIconUrl();
            Ad_Click_Url_1 = PluginManager.Instance.getPromoClickUrl();
        }
    }

    public void OnClick_Install()
    {
        PluginManager.Instance.openUrl(Ad_Click_Url_1);
    }

}
