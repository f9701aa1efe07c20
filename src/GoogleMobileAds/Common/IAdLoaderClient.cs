using System;

using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required to unify Native APIs from various platforms to
    // be used by NativeAdClient.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Occurs when an ad fails to load, along with error parameters.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Occurs when the ad loader receives an ad.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads an ad with the specified Admob ad request.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
