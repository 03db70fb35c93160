using GoogleMobileAds.Api;
using UnityEngine;

public class AdmobIntersititialManager : Interstitial_AdClass
{
    private InterstitialAd Interstitial_ad;

    private void Start()
    {
#if UNITY_ANDROID || UNITY_IOS
        Init();
#endif
    }

    public override void Init()
    {
        MobileAds.Initialize("ca-app-pub-0000000000000000~0000000000");
        base.Init();

        Interstitial_ad = new InterstitialAd(AdsId);


        LoadInterstitialAd();

        AddEvent();


        print("初始化");
    }

    public void LoadInterstitialAd()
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

        Interstitial_ad.LoadAd(request);
    }

    public override void ShowRewardedAd(UnityEngine.Events.UnityAction _Action)
    {
        Unity_Event.RemoveAllListeners();

        if (_Action != null)
        {
            Unity_Event.AddListener(_Action);
        }
        Interstitial_ad.Show();
    }

    public override void TestAdsReady()
    {
        print("IsReady:" + GetAdsReady());
    }

    public override void TestAdsShow()
    {
        Interstitial_ad.Show();
    }

    public override bool GetAdsReady()
    {
        IsReady = Interstitial_ad.IsLoaded()?true:false;
        if (TT != null)
        {
            TT.text = IsReady.ToString();
        }

        return IsReady;

    }
    public void AddEvent()
    {
        Interstitial_ad.OnAdLoaded += OnAdLoaded;
        Interstitial_ad.OnAdOpening += OnAdOpening;
        Interstitial_ad.OnAdFailedToLoad += OnAdFailedToLoad;
        Interstitial_ad.OnAdClosed += OnAdClosed;
    }
    public void OnAdLoaded(object sender, System.EventArgs e)
    {
        print("MINOVEL:插頁加載完成");
    }

    public void OnAdOpening(object sender, System.EventArgs e)
    {
        print("MINOVEL:插頁開啟");
    }

    public void OnAdFailedToLoad(object sender, System.EventArgs e)
    {
        print("MINOVEL:插頁加載失敗");
    }

    public void OnAdClosed(object sender, System.EventArgs e)
    {
        print("MINOVEL:插頁關閉 發送獎勵");
        // 插頁只能用一次：銷毀後重建再載入
        Interstitial_ad.Destroy();
        Interstitial_ad = new InterstitialAd(AdsId);
        AddEvent();
        LoadInterstitialAd();
        GetRewarded();

        

    }

}
