using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // This interface is required for encapsulating processing of CustomeNativeTemplateAd in unity
    // code.
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the templateID attached to this native ad.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Returns the image attached to this native ad corresponding to the given key.
        /// If no image exists in the native ad, this method will return null.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns a list of the available asset names contained in this native ad.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns the text in this native ad corresponding to the given key.
        /// If no text is available for the key, this method will return null.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// Performs the click action corresponding to the native ad asset with the given name.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression corresponding to the native ad.
        /// </summary>
        void RecordImpression();
    }
}
