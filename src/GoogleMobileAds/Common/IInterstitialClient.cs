using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// Call CreateInterstitialAd first and then LoadAd. Check IsLoaded before ShowInterstitial,
    /// because a load reports only through OnAdLoaded or OnAdFailedToLoad.
    /// </summary>
    public interface IInterstitialClient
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

        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads a new interstitial ad.
        void LoadAd(AdRequest request);
        
        // Determines if the ad has been successfully loaded.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();
        
        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
