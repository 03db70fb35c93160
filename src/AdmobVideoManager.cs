/*
 * Plays a reward-based video through the SDK's shared RewardBasedVideoAd instance and grants the
 * reward through the base class when playback completes. Init runs the base Init, initializes the
 * SDK, takes the shared instance, requests an ad and subscribes the handlers. The reference must
 * be set before LoadAd and AddEvent use it. ShowRewardedAd leaves only the newly passed action on
 * Unity_Event, or none when it is null, before showing. Closing the ad starts the next request so
 * another one can load.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Events;

public class AdmobVideoManager : Video_AdClass
{
    private RewardBasedVideoAd AdmobReward_ad;
 
    private void Start()
    {

        Init();
    }

    public override void Init()
    {
        base.Init();
        MobileAds.Initialize("ca-app-pub-0000000000000000~0000000000");

        AdmobReward_ad = RewardBasedVideoAd.Instance;
        LoadAd();
        AddEvent();

        print("Admob初始化");
    }

    public override void TestAdsReady()
    {
        print("IsReady:" + GetAdsReady());
    }

    public override void TestAdsShow()
    {
        print("Show Admob Ads");
        AdmobReward_ad.Show();
    }
    private void LoadAd()
    {
        AdRequest request;

        if (IsTest)
        {
            request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
        }
        else
        {
            request = new AdRequest.Builder().Build();
        }

        print("獎勵廣告載入：" + AdsId);

        // The shared instance has no unit id of its own, so AdsId is passed with every request.
        AdmobReward_ad.LoadAd(request, AdsId);

    }

    public override bool GetAdsReady()
    {
        // This reports the SDK's loaded state, so it stays false until a request started by Init
        // or by OnAdClosed succeeds.
        IsReady = AdmobReward_ad.IsLoaded()?true:false;
        if (TT != null)
        {
            TT.text = IsReady.ToString();
        }

        return IsReady;
    }

    public override void ShowRewardedAd(UnityAction _Action)
    {
        Unity_Event.RemoveAllListeners();

        if (_Action != null)
        {
            Unity_Event.AddListener(_Action);
        }
        AdmobReward_ad.Show();
    }

    public void AddEvent()
    {

        AdmobReward_ad.OnAdLoaded += OnAdLoaded;
        AdmobReward_ad.OnAdOpening += OnAdOpening;
        AdmobReward_ad.OnAdCompleted += OnAdCompleted;//播放完成
        AdmobReward_ad.OnAdFailedToLoad += OnAdFailedToLoad;
        AdmobReward_ad.OnAdClosed += OnAdClosed;
    }
    public void OnAdLoaded(object sender, System.EventArgs e)
    {
        print("MINOVEL:影片加載完成");
    }

    public void OnAdOpening(object sender, System.EventArgs e)
    {
        print("MINOVEL:影片開啟");
    }

    public void OnAdCompleted(object sender, System.EventArgs e)
    {
        print("MINOVEL:影片播放完成 領取獎勵");
        // The reward is given on completion, not on close, so closing before the end calls
        // GetRewarded nowhere.
        GetRewarded();
    }

    public void OnAdFailedToLoad(object sender, System.EventArgs e)
    {
        print("MINOVEL:影片加載失敗");
    }

    public void OnAdClosed(object sender, System.EventArgs e)
    {
        print("MINOVEL:影片關閉");
        // Requests the next video right after a close, so one can be loading before the following
        // show.
        LoadAd();
    }
}
