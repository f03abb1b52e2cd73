using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface for ad loaders. For abstracting platform specific functionality.
    public interface IAdLoaderClient
    {
        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when a custom native template ad request has loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad with the given ad request.
        void LoadAd(AdRequest request);
    }
}
