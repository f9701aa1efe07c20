/*
 * Runs the Google Mobile Ads rewarded video, interstitial and banner ads behind the AdsClass
 * interface. Start picks the iOS or Android ID for each ad type, hooks the SDK events and sends
 * the first load requests. Closing a rewarded video, or closing or failing an interstitial, sends
 * a new request, so the next ad is usually loading or loaded before it is needed. A caller's
 * callback goes into the shared Unity_Event through ShowRewardedAd or ShowInterstitialAd, and
 * GetRewarded fires it when the video grants its reward or the interstitial closes. Banners are
 * not created once the player's remove-ads flag in LocalDataManager is set.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobManager : AdsClass
{
    private LocalDataManager Local_Data;
    public string Android_Banner_AdId;
    public string Ios_Banne_AdId;
    public string Android_Interstitial_AdId;
    public string Ios_Interstitial_AdId;
    RewardBasedVideoAd AdmobReward_ad;     //Admob獎勵式廣告
    public string BannerId;                //廣告編號
    BannerView AdmobBanner_ad;             //Banner廣告取得Adsmob的廣告商
    public string InterstitialId;          //插頁式Insterstitial Video廣告
    InterstitialAd Interstitial_ad;        //插頁式廣告廣告取得Ad



    // Use this for initialization
    void Start()
    {
        // The iOS IDs on an iPhone, the Android IDs elsewhere.
        bool IsIos = Application.platform == RuntimePlatform.IPhonePlayer;
        // VideoId is inherited from AdsClass and is chosen by the same platform test as the banner
        // and interstitial IDs.
        VideoId = IsIos ? Ios_AdId : Android_AdId;
        BannerId = IsIos ? Ios_Banne_AdId : Android_Banner_AdId;
        InterstitialId = IsIos ? Ios_Interstitial_AdId : Android_Interstitial_AdId;
        // The rewarded ad is the SDK's shared instance, so the handlers below are attached to that
        // one object and the unit ID is passed with each LoadAd request instead.
        AdmobReward_ad = RewardBasedVideoAd.Instance;
        AdmobReward_ad.OnAdLoaded += (sender, args) =>
            {
                print("Admob加載完成");
            };
        AdmobReward_ad.OnAdFailedToLoad += (sender, args) =>
            {
                print("Admob加載失敗");
            };
        AdmobReward_ad.OnAdOpening += (sender, args) =>
            {
                print("Admob廣告播放");
            };
        AdmobReward_ad.OnAdStarted += (sender, args) =>
            {
                 print("Admob廣告播放中");
            };
        AdmobReward_ad.OnAdRewarded += (sender, args) =>
            {
                print("Admob給廣告獎勵");
                // GetRewarded runs the stored callback after a 0.75 second delay and clears
                // IsReady at once, so GetAdsReady reports false until the next ad loads.
                GetRewarded();
            };
        AdmobReward_ad.OnAdClosed += (sender, args) =>
            {
                print("Admob播放完畢>加載下一個廣告");
                // Requesting the next video on close keeps one ready for the following
                // ShowRewardedAd.
                LoadAd();
            };
        AdmobReward_ad.OnAdLeavingApplication += (sender, args) =>
            {
                print("離開應用程式");
            };
        //Ad插頁式廣告 Start--------------------------------------------------------
        Interstitial_ad = new InterstitialAd(InterstitialId);
        Interstitial_ad.OnAdLoaded += (sender, args) =>
            {
                print("加載插頁廣告完成");
            };
        Interstitial_ad.OnAdOpening += (sender, args) =>
            {
                print("插頁廣告開啟");
            };
        Interstitial_ad.OnAdFailedToLoad += (sender, args) =>
            {
                // A failed load is requested again at once.
                LoadInterstitialAd();
                print("插頁廣告加載失敗");
            };
        Interstitial_ad.OnAdClosed += (sender, args) =>
            {
                LoadInterstitialAd();
                // The interstitial's callback runs on close, so closing it counts the same as a
                // reward for the caller.
                GetRewarded();
                print("插頁廣告關閉");
            };
        // An empty ID skips the first request for that ad type.
        if (InterstitialId.Length > 0)
            LoadInterstitialAd();
        if (BannerId.Length > 0)
            LoadBannerAd();
        if (VideoId.Length > 0)
            LoadAd();
        //Ad插頁式廣告 End--------------------------------------------------------

    }
    public void TestGetAdsReady()
    {
        print("IsReady:" + GetAdsReady());
    }
    public void TestShowRewardedAd()
    {
        print("Show Admob Ads");
        AdmobReward_ad.Show();
    }
    public void TestGetInterstitialAdsReady()
    {
        print("IsInterstitialAdsReady:" + GetInterstitialAdsReady());
    }
    public void TestShowInterstitialAds()
    {
        print("Show Admob Interstitial Ads");
        Interstitial_ad.Show();
    }
    public void LoadBannerAd()
    {
        // A player who bought ad removal gets no banner, and AdmobBanner_ad stays as it was.
        if (GetIsRemoveAdsStatus())
            return;
        // Each call builds a new smart-size banner anchored to the bottom of the screen.
        AdmobBanner_ad = new BannerView(BannerId, AdSize.SmartBanner, AdPosition.Bottom);

        AdRequest request;
        // In test mode the request names the simulator and a test device, so those devices are
        // sent test ads.
        if (IsTest)
        {
            request = new AdRequest.Builder().AddTestDevice("SIMULATOR")   // test Emulator
                          .AddTestDevice("TEST_DEVICE_ID")            // test Device id
                          .Build();
        }
        else
        {
            request = new AdRequest.Builder().Build();
        }
        AdmobBanner_ad.LoadAd(request);
        ShowBannerAd();
    }
    public void DestroyBannerAd()
    {
        if (AdmobBanner_ad == null)
            return;
        AdmobBanner_ad.Destroy();
        AdmobBanner_ad = null;
    }

    public void HideBannerAd()
    {
        if (AdmobBanner_ad == null)
            return;
        AdmobBanner_ad.Hide();

    }
    public void ShowBannerAd()
    {
        if (AdmobBanner_ad == null)
            return;
        AdmobBanner_ad.Show();
    }

    public void LoadInterstitialAd()
    {
        AdRequest request;
        if (IsTest)
        {
            request = new AdRequest.Builder().AddTestDevice("SIMULATOR")   // test Emulator
                          .AddTestDevice("TEST_DEVICE_ID")            // test Device id
                          .Build();
        }
        else
        {
            request = new AdRequest.Builder().Build();
        }
        Interstitial_ad.LoadAd(request);
    }
    public override void ShowInterstitialAd(UnityEngine.Events.UnityAction _Action)
    {
        // Clearing the listeners first leaves only this caller's action in Unity_Event, to be
        // fired by the close handler.
        Unity_Event.RemoveAllListeners();
        Unity_Event.AddListener(_Action);
        Interstitial_ad.Show();
    }
    public override bool GetInterstitialAdsReady()
    {
        return Interstitial_ad.IsLoaded();
    }
    void LoadAd()
    {
        AdRequest request;
        if (IsTest)
        {
            request = new AdRequest.Builder().AddTestDevice("SIMULATOR")   // test Emulator
                          .AddTestDevice("TEST_DEVICE_ID")            // test Device id
                          .Build();
        }
        else
        {
            request = new AdRequest.Builder().Build();
        }

        AdmobReward_ad.LoadAd(request, VideoId);
    }
    public override bool GetAdsReady()
    {
        // The SDK's loaded state is copied into the inherited IsReady, so GetRewarded's reset and
        // this check use the same field.
        IsReady = AdmobReward_ad.IsLoaded();
        return IsReady;
    }

    public override void ShowRewardedAd(UnityEngine.Events.UnityAction _Action)
    {
        Unity_Event.RemoveAllListeners();
        Unity_Event.AddListener(_Action);
        AdmobReward_ad.Show();
    }
    /// <summary>
    /// Judge Ads Remove Status
    /// 取得移除Ads狀態
    /// </summary>
    public bool GetIsRemoveAdsStatus()
    {
        if (Local_Data == null)
        {
            Local_Data = FindObjectOfType<LocalDataManager>();
        }
        // With no LocalDataManager in the scene, ads count as not removed.
        if (Local_Data == null)
            return false;
        return Local_Data.Player_Data.IsRemoveAds == 1;
    }
}
