/*
 * Lists native ad formats; its one member is a custom template.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }
}
