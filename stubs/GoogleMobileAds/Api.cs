// Plain stand-in for the Google Mobile Ads SDK (an ad service): the types that src/GoogleMobileAds
// lacks. A load succeeds at once and raises OnAdLoaded; a shown rewarded video opens, and on the
// next frame completes and closes; an interstitial opens, then closes on the next frame, and is
// spent: it loads no other ad; a banner shows and hides (logged).
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        string Id;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            Id = adUnitId;
        }

        public void LoadAd(AdRequest request) { OnAdLoaded?.Invoke(this, EventArgs.Empty); }
        public void Show() { Debug.Log("(Admob banner shown: " + Id + ")"); }
        public void Hide() { Debug.Log("(Admob banner hidden: " + Id + ")"); }
        public void Destroy() { Debug.Log("(Admob banner destroyed: " + Id + ")"); }
    }

    // What the interstitial and the rewarded video share: a load, then one show per load.
    public class FullScreenAd
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdCompleted, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        bool Loaded;
        protected bool Shown;

        internal void Load()
        {
            Loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return Loaded; }

        public void Show()
        {
            if (!Loaded)
            {
                return;
            }
            Loaded = false;
            Shown = true;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Engine.Later(() =>
            {
                OnAdCompleted?.Invoke(this, EventArgs.Empty);
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            });
        }
    }

    public class InterstitialAd : FullScreenAd
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            if (!Shown)
            {
                Load();
            }
        }
        public void Destroy() { Debug.Log("(Admob interstitial destroyed)"); }
    }

    public class RewardBasedVideoAd : FullScreenAd
    {
        static RewardBasedVideoAd instance;
        public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

        public void LoadAd(AdRequest request, string adUnitId) { Load(); }
    }
}
