/*
 * Implements AdsClass on top of Unity Ads. It initializes with the iOS or Android ID from the base
 * class, reports whether the "rewardedVideo" placement is ready, and shows that placement with a
 * single reward listener. Interstitial ads are not offered: readiness is always false, and showing
 * one only logs a message.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using UnityEngine.Advertisements;




public class UnityAdsManager : AdsClass
{
    private void Start()
    {
        // Every platform other than iPhone, including the editor, uses the Android ID.
        Advertisement.Initialize(Application.platform == RuntimePlatform.IPhonePlayer ? Ios_AdId : Android_AdId);
    }

    public void Test() {
        Advertisement.Show();
    }

    public override bool GetAdsReady() {
        IsReady = Advertisement.IsReady("rewardedVideo");
        return IsReady;
    }

    public override bool GetInterstitialAdsReady()
    {
        IsReady = false;
        return IsReady;
    }

    public override void ShowRewardedAd(UnityAction _Action)
    {
        // Replacing all listeners leaves only this call's action, so a reward from an earlier
        // request cannot fire again.
        Unity_Event.RemoveAllListeners();
        Unity_Event.AddListener(_Action);
        var options = new ShowOptions
        {
            resultCallback = HandleShowResult
        };        
        Advertisement.Show("rewardedVideo",options);
    }    

    public override void ShowInterstitialAd(UnityAction _Action) {
        print("不提供插頁廣告");        
    }

    /// <summary>
    /// Only a fully watched ad calls GetRewarded. A skipped or failed ad just logs a message.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                GetRewarded();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
