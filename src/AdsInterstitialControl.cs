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
        for (int i = 0; i < Interstitial_Arr.Length; i++)
        {
            if (Interstitial_Arr[i].GetAdsReady())
            {
                Interstitial_Arr[i].ShowRewardedAd(_Action);
                return;
            }
        }
        print("沒有可播放的插頁廣告");
    }
}
