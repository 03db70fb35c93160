using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The interstitial managers of every network; a show goes to the first one that is ready.
/// </summary>
public class AdsInterstitialControl : MonoBehaviour
{
    public Interstitial_AdClass[] Interstitial_Arr;

    public void ShowRewardedAd(UnityAction _Action)
    {
        AdsClass Ads = AdsClass.GetReadyAds(Interstitial_Arr);
        if (Ads == null)
        {
            print("沒有可播放的插頁廣告");
            return;
        }
        Ads.ShowRewardedAd(_Action);
    }
}
