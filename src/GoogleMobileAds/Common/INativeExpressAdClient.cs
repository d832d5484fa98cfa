using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This defines a native express ad client interface.
    /// </summary>
    public interface INativeExpressAdClient
    {
        // Native callback events.

        /// <summary>
        /// Called when an ad is successfully received and rendered to the screen.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Called when the native ad opens an overlay that
        /// covers the screen.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Called when the user is about to return to the app after tapping
        /// on an ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Called when the user leaves the app (i.e. to go to the browser or
        /// app store).
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates an native ad at a particular position, using the given
        /// ad unit and ad size.
        /// </summary>
        /// <param name="adUnitId">The ad unit to load ads from.</param>
        /// <param name="adSize">The size of the ad to display.</param>
        /// <param name="position">The position of the ad on the screen given
        /// a <see cref="AdPosition"/> value.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
                                       AdPosition position);

        /// <summary>
        /// Creates an native ad at a custom position, using the given
        /// ad unit and ad size.
        /// </summary>
        /// <param name="adUnitId">The ad unit to load ads from.</param>
        /// <param name="adSize">The size of the ad to display.</param>
        /// <param name="x">Screen coordinate to move the x-coordinate of the
        /// view's upper left hand corner to.</param>
        /// <param name="y">Screen coordinate to move the y-coordinate of the
        /// view's upper left hand corner to.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
                                       int x, int y);

        /// <summary>
        /// Requests an ad for the view made by either CreateNativeExpressAdView overload. The
        /// result arrives through OnAdLoaded or OnAdFailedToLoad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the ad view again after it has been hidden.
        /// </summary>
        void ShowNativeExpressAdView();
        /// <summary>
        /// Hides the ad view without destroying it, so ShowNativeExpressAdView can bring it back.
        /// </summary>
        void HideNativeExpressAdView();
        /// <summary>
        /// Removes the ad view created by CreateNativeExpressAdView.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
