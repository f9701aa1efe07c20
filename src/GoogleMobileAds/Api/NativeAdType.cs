namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the format of a native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A custom format native ad.
        /// </summary>
        CustomTemplate
    }
}
