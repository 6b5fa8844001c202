// Stand-in for the Google Mobile Ads (AdMob) plugin: the Api types that the client interfaces in
// src/GoogleMobileAds/Common name (nothing of them is called), and the plugin's sample behaviour
// GoogleMobileAdsDemoScript, whose interstitial only says that it was shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdSize { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() => Console.WriteLine("AdMob: interstitial shown");
}
