/*
 * Loader contract: LoadAd takes a request; results arrive as a custom-template-ad event or a
 * failure event.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    using UnityEngine;

    public interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
