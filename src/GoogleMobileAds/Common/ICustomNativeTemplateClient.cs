using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines delegate methods that can be invoked in response to native template
    /// ad-related events.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the ID of the custom native template this ad was built from.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets the image resource as a byte [] in PNG format for the specified
        /// key.
        /// If there is no image resource for the key, this returns null.
        /// </summary>
        /// <param name="key">The key to be used to query the resource.</param>
        /// <returns>The byte [] corresponding to the image or null.</returns>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns a list of available assets within the native template ad.
        /// </summary>
        /// <returns>List of asset name keys as string.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the text resource for the specified key.
        /// If there is no text resource for the key, this returns null.
        /// </summary>
        /// <param name="key">The key to be used to query the resource.</param>
        /// <returns>The string corresponding to the key or null.</returns>
        string GetText(string key);

        /// <summary>
        /// Performs a click for a particular asset in the native template ad.
        /// </summary>
        /// <param name="assetName">The name of the asset to be clicked.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression.
        /// </summary>
        void RecordImpression();
    }
}
