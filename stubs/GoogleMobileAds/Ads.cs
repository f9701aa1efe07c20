// Stand-in for the Google Mobile Ads SDK classes that the plug-in sources in src/GoogleMobileAds
// leave out (AdRequest, AdSize, BannerView, InterstitialAd, RewardBasedVideoAd,
// CustomNativeTemplateAd). No ad network: a load with a unit id succeeds at once, a shown ad runs
// its events at once, and each step is written to standard output.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string _DeviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class CustomNativeTemplateAd
    {
    }

    public class BannerView
    {
        readonly string AdUnitId;

        public BannerView(string _AdUnitId, AdSize _Size, AdPosition _Position)
        {
            AdUnitId = _AdUnitId;
        }

        public void LoadAd(AdRequest _Request) { Debug.Log("Banner " + AdUnitId + " loaded"); }
        public void Show() { Debug.Log("Banner shown"); }
        public void Hide() { Debug.Log("Banner hidden"); }
        public void Destroy() { Debug.Log("Banner destroyed"); }
    }

    public class InterstitialAd
    {
        readonly string AdUnitId;
        bool Loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string _AdUnitId)
        {
            AdUnitId = _AdUnitId;
        }

        public void LoadAd(AdRequest _Request)
        {
            Loaded = AdUnitId.Length > 0;
            if (Loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
        }

        public bool IsLoaded() { return Loaded; }

        public void Show()
        {
            if (!Loaded)
            {
                Debug.Log("Interstitial not loaded");
                return;
            }
            Debug.Log("Interstitial shown");
            Loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        bool Loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest _Request, string _AdUnitId)
        {
            Loaded = _AdUnitId.Length > 0;
            if (Loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
        }

        public bool IsLoaded() { return Loaded; }

        public void Show()
        {
            if (!Loaded)
            {
                Debug.Log("Rewarded video not loaded");
                return;
            }
            Debug.Log("Rewarded video shown");
            Loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace GoogleMobileAds
{
    /// <summary>Found by name by MobileAds; gives the client that initializes the SDK.</summary>
    public class GoogleMobileAdsClientFactory
    {
        public static Common.IMobileAdsClient MobileAdsInstance() { return new MobileAdsClient(); }

        class MobileAdsClient : Common.IMobileAdsClient
        {
            public void Initialize(string _AppId) { Debug.Log("Mobile Ads initialized with " + _AppId); }
        }
    }
}
