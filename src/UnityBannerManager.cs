/*
 * Banner ad unit backed by Unity Ads: Start initialises the SDK and loads a banner for AdsId
 * unless the Remove_Ads preference is above zero. The show and hide methods act on that one
 * banner.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class UnityBannerManager : Banner_AdClass
{
    string gameId = "YOUR_UNITY_GAME_ID";

    bool testMode = false;

    public void Start()
    {
        Init();
    }

    public override void Init()
    {
        base.Init();

        //上架用
        gameId = "YOUR_UNITY_GAME_ID";

        Advertisement.Initialize(gameId, testMode);
        print("初始化");

        LoadBannerAd();
    }


    public void LoadBannerAd()
    {
        // PlayerPrefs returns 0 for a missing key, so banners load unless Remove_Ads was stored as
        // a positive value.
        if (PlayerPrefs.GetInt("Remove_Ads") > 0) { return; }

        Advertisement.Banner.Load(AdsId);
    }

    public override void TestAdsReady()
    {
        print("IsReady:" + GetAdsReady());
    }

    public override void TestAdsShow()
    {
        ShowBannerAd();
    }

    public override bool GetAdsReady()
    {

        IsReady = Advertisement.Banner.isLoaded;
        if (TT != null) { TT.text = IsReady.ToString(); }
        return IsReady;

    }

    public override void ShowBannerAd()
    {
        Advertisement.Banner.Show();
    }

    public override void ShowRewardedAd(UnityAction _Action)
    {
        Unity_Event.RemoveAllListeners();
        if (_Action != null) { Unity_Event.AddListener(_Action); }
        ShowBannerAd();
    }

    // 隱藏廣告
    public override void DestroyBanner()
    {
        if (!Advertisement.Banner.isLoaded) { return; }
        // Passing false hides the banner without destroying it, so DestroyBanner and HideBanner
        // behave the same.
        Advertisement.Banner.Hide(false);
    }
    public override void HideBanner()
    {
        if (!Advertisement.Banner.isLoaded) { return; }
        Advertisement.Banner.Hide(false);
    }
}
