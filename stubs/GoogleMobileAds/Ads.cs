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

    /// <summary>What the interstitial and the rewarded video share: loading, readiness, opening.</summary>
    public abstract class FullScreenAd
    {
        bool Loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        protected void Load(string _AdUnitId)
        {
            Loaded = _AdUnitId.Length > 0;
            if (Loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
        }

        public bool IsLoaded() { return Loaded; }

        /// <summary>Shows a loaded ad: opening, what the kind of ad adds, then closed.</summary>
        protected void Show(string _Kind, Action _Shown)
        {
            if (!Loaded)
            {
                Debug.Log(_Kind + " not loaded");
                return;
            }
            Debug.Log(_Kind + " shown");
            Loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            _Shown?.Invoke();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd : FullScreenAd
    {
        readonly string AdUnitId;

        public InterstitialAd(string _AdUnitId)
        {
            AdUnitId = _AdUnitId;
        }

        public void LoadAd(AdRequest _Request) { Load(AdUnitId); }
        public void Show() { Show("Interstitial", null); }
    }

    public class RewardBasedVideoAd : FullScreenAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest _Request, string _AdUnitId) { Load(_AdUnitId); }

        public void Show()
        {
            Show("Rewarded video", () =>
            {
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            });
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
