/*
 * Drives the game through GameTest's scripted player to check how ads and the remove-ads purchase
 * behave. The flows covered are rewarded videos gating Auto and Turbo, the banner's shown and
 * hidden states, and interstitials that run a callback. Each test starts a scene, acts with Do,
 * and inspects objects with Find and Named. Output returns and clears what the game wrote, so each
 * assertion sees only text written since the previous Output call. StartWithoutAds clears provider
 * ids before the first frame, and PaidStore hands purchases straight back to the Purchaser so the
 * paid path runs within one click.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class AdsTests : GameTest
{
    /// <summary>A store that takes the payment: only tests hand it to the Purchaser.</summary>
    class PaidStore : IStoreController, IExtensionProvider
    {
        /// <summary>
        /// Returns default(T) for every extension type, which is null for any reference type the
        /// Purchaser asks for.
        /// </summary>
        public T GetExtension<T>() where T : IStoreExtension { return default(T); }

        /// <summary>
        /// Must be set before the store is handed to the Purchaser, since InitiatePurchase calls it
        /// with no null check.
        /// </summary>
        public IStoreListener Listener;
        public ProductCollection products { get; } = new ProductCollection();

        public void InitiatePurchase(Product _Product)
        {
            // Reports the product as bought synchronously, so the whole success path finishes
            // inside the click that started it.
            Listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = _Product });
        }
    }

    /// <summary>Starts with the ad unit ids cleared, as inspector values, before the ads load.</summary>
    static void StartWithoutAds(bool _NoUnityAds)
    {
        // The video ad is one instance for the whole process: no video loaded, as on a new start.
        GoogleMobileAds.Api.RewardBasedVideoAd.Instance.LoadAd(new GoogleMobileAds.Api.AdRequest(), string.Empty);
        // The ids are cleared after Player.Start but before the first frame, while the ad objects
        // are still inactive, so they load with the empty ids.
        Player.Start();
        Named("AdsControl").GetComponent<AdmobManager>().Android_AdId = string.Empty;
        // True empties both Android ids and leaves no provider with an id; false keeps Unity Ads
        // as the only configured provider.
        if (_NoUnityAds) Named("AdsControl").GetComponent<UnityAdsManager>().Android_AdId = string.Empty;
        Host.Frames(1);
        // FirstStatus 2 makes the Start click route straight to Main, skipping naming and the
        // first story.
        Find<LocalDataManager>().SetFirstStatus(2);
        Do("click Start", "wait 1");
    }

    [Fact]
    public void J8_AutoShowsTheRewardedVideoThenTapsEveryHalfSecond()
    {
        StartIn("Main");
        // Auto shows the rewarded video first; IsAuto stays false until the video's reward
        // arrives, which the test expects within 0.75 seconds.
        Do("click Auto");
        Assert.Contains("Rewarded video shown", Output());
        Assert.False(Find<GamePlay>().IsAuto);
        Do("wait 0.75");
        Assert.True(Find<GamePlay>().IsAuto);
        Assert.False(Named("Auto").GetComponent<UnityEngine.UI.Button>().interactable);
        // The button is now disabled and taps run on their own: 1.1 seconds at one tap every half
        // second gives two taps of 1 XP at level 0.
        int _XP = Progress.XP;
        Do("wait 1.1");
        Assert.Equal(_XP + 2, (int)Progress.XP);
    }

    [Fact]
    public void J14_TheFirstReadyProviderIsChosenAndTheDebugCallsReport()
    {
        StartWithoutAds(false);
        AdsControl _Ads = Find<AdsControl>();
        // The debug calls only write readiness to the output; with Admob's id cleared its rewarded
        // video reports not ready.
        Find<AdmobManager>().TestGetAdsReady();
        Find<AdmobManager>().TestGetInterstitialAdsReady();
        Find<AdmobManager>().TestShowRewardedAd();
        string _Out = Output();
        Assert.Contains("IsReady:False", _Out);
        Assert.Contains("IsInterstitialAdsReady:True", _Out);
        Assert.Contains("Rewarded video not loaded", _Out);
        // GetRewardAds is still true because Unity Ads is ready, and the rewarded video that
        // follows comes from that provider.
        Assert.True(_Ads.GetRewardAds());
        _Ads.Test();
        Do("wait 0.8");
        _Out = Output();
        Assert.Contains("Unity Ads shows rewardedVideo", _Out);
        Assert.Contains("測試用獎勵", _Out);
        Assert.True(_Ads.GetInterstitialAds());
        Find<UnityAdsManager>().Test();
        Assert.Contains("Unity Ads shows video", Output());
        // Auto takes the same fallback route and still turns auto on once Unity Ads gives the
        // reward.
        Do("click Auto", "wait 0.8");
        Assert.Contains("Unity Ads shows rewardedVideo", Output());
        Assert.True(Find<GamePlay>().IsAuto);
    }

    [Fact]
    public void J14_OnAnIPhoneBothProvidersUseTheirIosIds()
    {
        // Only the Android ids are cleared afterwards, so on this platform both providers keep
        // their iOS ids and report ready.
        Application.platform = RuntimePlatform.IPhonePlayer;
        StartWithoutAds(true);
        Assert.Contains("Banner admob-banner-ios loaded", Output());
        Assert.True(Find<AdmobManager>().GetAdsReady());
        Assert.True(Find<UnityAdsManager>().GetAdsReady());
    }

    [Fact]
    public void J14_WithNoProviderReadyTheNoAdsDialogOpens()
    {
        // With both ids cleared no provider is ready, so Turbo opens the no-ads dialog and Level
        // stays at 0.
        StartWithoutAds(true);
        Assert.False(Find<AdsControl>().GetRewardAds());
        Do("click Turbo");
        Assert.Equal("目前無法調用廣告", TextOf("DialogInfo"));
        Assert.Equal(0, (int)Progress.Level);
        Do("click DialogOK");
        Assert.False(Named("Dialog").activeSelf);
    }

    [Fact]
    public void J12_TheBannerShowsUnlessAdsAreRemovedAndHidesInStoriesAndTheBigPicture()
    {
        // Unlocks picture 0 so the album's first slot opens and its big picture can be shown.
        PlayerPrefs.SetInt("Picture_0_Status", 1);
        StartIn("Main");
        string _Start = Output();
        Assert.Contains("Banner admob-banner-unit loaded", _Start);
        Assert.Contains("Banner shown", _Start);
        Do("click Album", "click Story1", "click ShowBig");
        Assert.Contains("Banner hidden", Output());
        Assert.False(Named("AdSpace").activeSelf);
        Do("click CloseBig");
        Assert.Contains("Banner shown", Output());
        // Playing a story hides the banner; holding Space ends the story and returns to Main,
        // where the banner shows again.
        Find<StoryManager>().SetCurrentStory(1, true);
        Do("wait 0.1");
        Assert.Contains("Banner hidden", Output());
        Do("hold Space 1");
        Assert.Contains("Banner shown", Output());

        // The saved flag survives Restart, and no banner text is written at all, so the banner is
        // not even loaded.
        Progress.IsRemoveAds = 1;
        Find<LocalDataManager>().SaveData();
        Restart();
        Assert.DoesNotContain("Banner", Output());
    }

    [Fact]
    public void J15_MobileAdsInitializesTheFactorysClientWithTheAppId()
    {
        GoogleMobileAds.Api.MobileAds.Initialize("app-id-1");
        Assert.Contains("Mobile Ads initialized with app-id-1", Output());
    }

    [Fact]
    public void J10_BillingRefusesSoAnUnpaidPlayerKeepsAds()
    {
        StartIn("Main");
        Assert.Contains("Banner shown", Output());
        Do("click Settings", "click RemoveAds");
        Assert.Contains("OnPurchaseFailed", Output());
        Assert.Equal(0, (int)Progress.IsRemoveAds);
        Assert.True(Named("RemoveAds").GetComponent<UnityEngine.UI.Button>().interactable);
    }

    [Fact]
    public void J10_APaidPurchaseRemovesAdsAndRewardsRunAtOnce()
    {
        StartIn("Main");
        Purchaser _Purchaser = Find<Purchaser>();
        // The same object serves as controller and extension provider, and its listener is the
        // Purchaser itself.
        var _Store = new PaidStore { Listener = _Purchaser };
        // The product id must match the one the Purchaser buys, or the purchase would find no
        // product.
        _Store.products.all.Add(new Product { definition = new ProductDefinition { id = "rabbit_remove_ads" } });
        _Purchaser.OnInitialized(_Store, _Store);
        try
        {
            Do("click Settings", "click RemoveAds");
            Assert.Contains("Banner destroyed", Output());
            Assert.Equal(1, (int)Progress.IsRemoveAds);
            Do("click CloseSettings", "click Settings");
            Assert.False(Named("RemoveAds").GetComponent<UnityEngine.UI.Button>().interactable);
            // With ads removed, Auto turns on at once and no rewarded video is written.
            Do("click CloseSettings", "click Auto");
            Assert.True(Find<GamePlay>().IsAuto);
            Assert.DoesNotContain("Rewarded video shown", Output());
        }
        finally
        {
            // Runs even when an assertion fails, handing the Purchaser null for both store and
            // extensions.
            _Purchaser.OnInitialized(null, null);
        }
    }

    [Fact]
    public void J13_TheActionRunsAfterTheInterstitialCloses()
    {
        StartIn("Main");
        bool _Ran = false;
        // The action is held until the interstitial closes, which the test expects within 0.8
        // seconds.
        Find<AdsControl>().ShowInterstitialAd(() => _Ran = true);
        Assert.Contains("Interstitial shown", Output());
        Assert.False(_Ran);
        Do("wait 0.8");
        Assert.True(_Ran);
        Find<AdmobManager>().TestShowInterstitialAds();
        Assert.Contains("Interstitial shown", Output());

        // With ads removed, ShowInterstitialAd runs the action synchronously and shows nothing.
        Progress.IsRemoveAds = 1;
        bool _AtOnce = false;
        Find<AdsControl>().ShowInterstitialAd(() => _AtOnce = true);
        Assert.True(_AtOnce);
        Assert.DoesNotContain("Interstitial shown", Output());
    }
}
