using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Interface for clients that show banner ads.
    public interface IBannerClient
    {
        // Called when an ad request has successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when the ad is clicked.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a BannerView.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a banner view at the given position.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad for display through the BannerView.
        void LoadAd(AdRequest request);

        // Shows the BannerView.
        void ShowBannerView();

        // Hides the BannerView.
        void HideBannerView();

        // Destroys the BannerView
        void DestroyBannerView();
    }
}
