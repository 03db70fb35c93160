using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The rewarded video managers of every network; a show goes to the first one that is ready.
/// </summary>
public class AdsVideoControl : MonoBehaviour
{
    public Video_AdClass[] Video_Arr;

    //是否有任一影片廣告可以播放
    public bool GetRewardAds()
    {
        return AdsClass.GetReadyAds(Video_Arr) != null;
    }

    public void ShowRewardedAd(UnityAction _Action)
    {
        AdsClass Ads = AdsClass.GetReadyAds(Video_Arr);
        if (Ads == null)
        {
            print("沒有可播放的影片廣告");
            return;
        }
        Ads.ShowRewardedAd(_Action);
    }
}
