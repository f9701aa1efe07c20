using System;

using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required to unify the APIs from various platforms to be consumed by
    // the NativeExpressAdView object.
    public interface INativeExpressAdClient
    {
        /// <summary>
        /// The ad has been loaded successfully.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Invoked when an ad failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Invoked when an ad was clicked and ads controllers are about to be presented.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Invoked when an ad controller was dismissed.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Ad caused the user to leave the application.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates an expressAd view with the given ad unit id, ad size, and position.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates an expressAd view with the given ad unit id, ad size, and x, y coordinates.
        /// The coordinates pertain to the expressAd's top-left point.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Performs the loadAd call.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Displays the ad on the game screen.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>
        /// Hides the ad UI from the screen.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Cleans up resources.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
