using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This defines an AdLoader client interface.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Native call backs used for listening to events in the native ad loader.

        /// <summary>
        /// Called when custom native ad has failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Called when custom native ad is loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Loads custom native ad using the passed in AdRequest.
        /// </summary>
        /// <param name="request">AdRequest used to load NativeAd.</param>
        void LoadAd(AdRequest request);
    }
}
