using UnityEngine;

/// <summary>
/// Shows and hides the banners of every network. Nothing shows once ads are removed.
/// </summary>
public class AdsBannerControl : MonoBehaviour
{
    public Banner_AdClass[] Banner_Arr;

    public void ShowBanner()
    {
        //已購買移除廣告
        if (PlayerPrefs.GetInt("Remove_Ads") > 0)
        {
            return;
        }
        for (int i = 0; i < Banner_Arr.Length; i++)
        {
            Banner_Arr[i].ShowBannerAd();
        }
    }

    public void HideBanner()
    {
        for (int i = 0; i < Banner_Arr.Length; i++)
        {
            Banner_Arr[i].HideBanner();
        }
    }
}
