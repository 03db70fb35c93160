using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Common base for every ad network manager. Unity_Event holds the reward of the current show and
/// GetRewarded pays it out.
/// </summary>
public class AdsClass : MonoBehaviour
{
    public string AdsId;
    public bool IsTest;
    public bool IsReady;
    //測試用的狀態文字，可不設
    public Text TT;
    public UnityEvent Unity_Event = new UnityEvent();

    public virtual void Init()
    {
    }

    public virtual bool GetAdsReady()
    {
        return IsReady;
    }

    public virtual void ShowRewardedAd(UnityAction _Action)
    {
        Unity_Event.RemoveAllListeners();
        if (_Action != null) { Unity_Event.AddListener(_Action); }
    }

    public virtual void TestAdsReady()
    {
        print("IsReady:" + GetAdsReady());
    }

    public virtual void TestAdsShow()
    {
    }

    //發送獎勵
    public void GetRewarded()
    {
        Unity_Event.Invoke();
    }

    //第一個可以播放的廣告，沒有則回傳null
    public static AdsClass GetReadyAds(AdsClass[] _Ads_Arr)
    {
        for (int i = 0; i < _Ads_Arr.Length; i++)
        {
            if (_Ads_Arr[i].GetAdsReady())
            {
                return _Ads_Arr[i];
            }
        }
        return null;
    }
}
