using System;

using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required for encapsulating interstitial ad operations on the platform's interstitial object.
    public interface IInterstitialClient
    {
        /// <summary>
        /// Occurs when an ad is loaded.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Occurs when an ad fails to load, along with the error parameters.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Occurs when an ad is clicked and a resulting page will be opened.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Occurs when an ad is closed and the user is returned back to the application.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Occurs when an ad will cause the user to leave the application.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates the platform interstitial for the ad unit. This has to happen before LoadAd.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// True once a requested ad has loaded. Check it before ShowInterstitial.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();
        
        /// <summary>
        /// Releases the platform interstitial. Create a new one before loading again.
        /// </summary>
        void DestroyInterstitial();
    }
}
