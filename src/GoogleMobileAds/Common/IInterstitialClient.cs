using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This defines an interstitial client interface.
    /// </summary>
    public interface IInterstitialClient
    {
        // Interstitial callback events.

        /// <summary>
        /// Called when an ad is cached in the Interstitial object.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Called when an ad opens an overlay that covers the screen.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Called when the ad action has concluded and focus has returned
        /// to the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Called when the user leaves the app (i.e. to go to the Google Play
        /// Store).
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates an interstitial ad using the given ad unit.
        /// </summary>
        /// <param name="adUnitId">The ad unit to load ads from.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Requests an ad for the interstitial made by CreateInterstitialAd; the result arrives
        /// through OnAdLoaded or OnAdFailedToLoad.
        /// </summary>
        void LoadAd(AdRequest request);

         /// <summary>
         /// Returns a <see cref="Boolean"/> value indicating whether the interstitial
         /// ad has loaded.
         /// </summary>
         /// <returns><c>true</c> if the interstitial ad has loaded; otherwise,
         /// <c>false</c>.</returns>
        bool IsLoaded();
        /// <summary>
        /// Displays the interstitial; IsLoaded reports whether an ad is ready.
        /// </summary>
        void ShowInterstitial();
        /// <summary>
        /// Releases the interstitial created by CreateInterstitialAd.
        /// </summary>
        void DestroyInterstitial();
    }
}
