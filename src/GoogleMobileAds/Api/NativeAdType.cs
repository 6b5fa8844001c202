/*
 * Native ad kinds; the single member CustomTemplate has value 0.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}
