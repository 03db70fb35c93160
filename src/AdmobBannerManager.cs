/*
 * Creates, loads and shows or hides one top-of-screen smart banner through the Google Mobile Ads
 * SDK, filling in the banner hooks of Banner_AdClass. Start runs Init, which runs the base Init
 * and then LoadBannerAd. LoadBannerAd builds and requests the banner once, unless the "Remove_Ads"
 * preference is positive, and then hides it until ShowBannerAd is called. The private banner
 * reference is the shared state: hiding, showing and destroying do nothing while it is null, and
 * the readiness check reports false. DestroyBanner clears the reference, so the next load builds a
 * new banner.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Events;

public class AdmobBannerManager : Banner_AdClass
{
    private BannerView AdmobBanner_ad;

    public void Start()
    {
        Init();
    }

    public override void Init()
    {
        base.Init();
        print("初始化");

        LoadBannerAd();
    }

    public void LoadBannerAd()
    {


        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a banner is built unless
        // the flag was stored with a positive value.
        if(PlayerPrefs.GetInt("Remove_Ads") > 0)
        {
            return;
        }

        if (AdmobBanner_ad == null)
        {
            AdmobBanner_ad = new BannerView(AdsId, AdSize.SmartBanner, AdPosition.Top);
            AdRequest request;

            if (IsTest)
            {
                request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
            }
            else
            {
                request = new AdRequest.Builder().Build();
            }
            AdmobBanner_ad.LoadAd(request);
      
        }
        // This also runs when the banner already existed, so a repeated load call hides a visible
        // banner instead of making a second one.
        HideBanner();
    }

    public override void DestroyBanner()
    {
        if (AdmobBanner_ad == null)
        {
            return;
        }
        AdmobBanner_ad.Destroy();
        AdmobBanner_ad = null;
    }

    public override void HideBanner()
    {
        if (AdmobBanner_ad == null)
        {
            return;
        }
        AdmobBanner_ad.Hide();
    }

    public override void ShowBannerAd()
    {
        if (AdmobBanner_ad == null)
        {
            return;
        }
        AdmobBanner_ad.Show();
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
        // Ready means only that a banner object exists, not that its request has finished loading.
        IsReady = (AdmobBanner_ad == null) ? false : true;
        if (TT != null)
        {
            TT.text = IsReady.ToString();
        }
    
        return IsReady;

    }
    public void AddEvent()
    {
        AdmobBanner_ad.OnAdClosed += OnAdLoaded;
        AdmobBanner_ad.OnAdFailedToLoad += OnAdFailedToLoad;
        AdmobBanner_ad.OnAdLoaded += OnAdLoaded;
        AdmobBanner_ad.OnAdOpening += OnAdOpening;

    }
    public void OnAdLoaded(object sender, System.EventArgs e)
    {
        print("MINOVEL:Banner加載完成");
    }

    public void OnAdOpening(object sender, System.EventArgs e)
    {
        print("MINOVEL:Banner開啟");
    }

    public void OnAdFailedToLoad(object sender, System.EventArgs e)
    {
        print("MINOVEL:Banner加載失敗");
    }

    public void OnAdClosed(object sender, System.EventArgs e)
    {
        print("MINOVEL:Banner關閉");
        GetRewarded();
    }
}
