using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// This follows the same lifecycle as a banner. Create the view by position or by screen
    /// coordinates before LoadAd, Show, Hide or Destroy. Load results come only through the events,
    /// and OnAdClosed fires when the user returns to the app.
    /// </summary>
    public interface INativeExpressAdClient
    {
        // Occurs when an ad request succeeds.
        event EventHandler<EventArgs> OnAdLoaded;

        // Occurs when an ad request fails.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Occurs when an ad is clicked.
        event EventHandler<EventArgs> OnAdOpening;

        // Occurs when the user returns to the app after an ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Occurs when the user leaves the app from an ad.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Create a NativeExpressAdView visible at the specified position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Create a NativeExpressAdView visible at the specified coordinates.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Loads a new NativeExpressAdView ad.
        void LoadAd(AdRequest request);

        // Makes the NativeExpressAdView visible on screen if it is hidden.
        void ShowNativeExpressAdView();

        // Hides the NativeExpressAdView from screen if it is visible.
        void HideNativeExpressAdView();

        // Destroys the NativeExpressAdView.
        void DestroyNativeExpressAdView();
    }
}
