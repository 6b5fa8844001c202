using System;

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// The other calls act on the view made by a CreateBannerView overload, so create one before
    /// loading, showing, hiding or destroying. LoadAd reports its outcome only through OnAdLoaded
    /// or OnAdFailedToLoad.
    /// </summary>
    public interface IBannerClient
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

        // Creates a banner view visible at the specified position.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a banner view which is visible at the specified coordinates on screen.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads a new banner ad.
        void LoadAd(AdRequest request);

        // Makes the banner view visible on screen if it is hidden.
        void ShowBannerView();

        // Hides the banner view from screen if it is visible.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
