namespace GoogleMobileAds.Common
{
    // This interface is required to encapsulates APIs required to initialize the Admob App service.
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initializes the Admob App service.
        /// </summary>
        void Initialize(string appId);
    }
}
