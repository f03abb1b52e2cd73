using GoogleMobileAds.Common;

namespace GoogleMobileAds.Common
{
    // Client interface for initializing the Google Mobile Ads SDK.
    public interface IMobileAdsClient
    {
        // Initializes the Google Mobile Ads SDK.
        void Initialize(string appId);
    }
}
