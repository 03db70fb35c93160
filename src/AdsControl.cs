using UnityEngine;

/// <summary>
/// Keeps the ad-removal purchase in PlayerPrefs "Remove_Ads", which the banner managers read.
/// </summary>
public class AdsControl : MonoBehaviour
{
    public AdsBannerControl AdsBanner_Control;

    public void IAPRemoveAds()
    {
        PlayerPrefs.SetInt("Remove_Ads", 1);
        for (int i = 0; i < AdsBanner_Control.Banner_Arr.Length; i++)
        {
            AdsBanner_Control.Banner_Arr[i].DestroyBanner();
        }
        print("移除廣告");
    }

    public void ResetIAPAds()
    {
        PlayerPrefs.SetInt("Remove_Ads", 0);
    }
}
