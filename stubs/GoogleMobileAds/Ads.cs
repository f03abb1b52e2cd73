// Stand-in for the Google Mobile Ads SDK: the GoogleMobileAds.Api types that src/GoogleMobileAds
// lacks. No ad network is reached: LoadAd marks an interstitial loaded, Show prints that it was shown
// and uses it up.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) => loaded = request != null;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            UnityEngine.Debug.Log("[ads] interstitial shown (" + adUnitId + ")");
        }
    }
}
