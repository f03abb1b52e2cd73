using GoogleMobileAds.Api;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Interface for clients that show custom native tamplate ads.
    public interface ICustomNativeTemplateClient
    {
        // Returns the custom native template ID associated with this native ad.
        string GetTemplateId();

        // Returns the image asset that corresponds to the given key as an 
        // array of bytes, which represents the image.
        byte[] GetImageByteArray(string key);

        // Returns the set of available asset names
        List<string> GetAvailableAssetNames();

        // Returns the string asset that corresponds to the given key.
        string GetText(string key);

        // Call this method when a user click is registered on a UI element displaying 
        // the native ad.
        void PerformClick(string assetName);

        // Registers the ad view to record an impression.
        void RecordImpression();
    }
}
