using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Interface for clients that show Native Express ads.
    public interface INativeExpressAdClient
    {
        // Called when an ad request has successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad is clicked.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the user is about to return to the application after clicking on an ad.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a NativeExpressAdView.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a native express ad view at the given position.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad for display through the NativeExpressAdView.
        void LoadAd(AdRequest request);

        // Shows the NativeExpressAdView.
        void ShowNativeExpressAdView();

        // Hides the NativeExpressAdView.
        void HideNativeExpressAdView();

        // Destroys the NativeExpressAdView
        void DestroyNativeExpressAdView();
    }
}
