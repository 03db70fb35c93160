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
        for (int i = 0; i < Video_Arr.Length; i++)
        {
            if (Video_Arr[i].GetAdsReady())
            {
                return true;
            }
        }
        return false;
    }

    public void ShowRewardedAd(UnityAction _Action)
    {
        for (int i = 0; i < Video_Arr.Length; i++)
        {
            if (Video_Arr[i].GetAdsReady())
            {
                Video_Arr[i].ShowRewardedAd(_Action);
                return;
            }
        }
        print("沒有可播放的影片廣告");
    }
}
