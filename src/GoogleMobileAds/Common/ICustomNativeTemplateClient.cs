using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // A custom native template ad interface.
    public interface ICustomNativeTemplateClient
    {
        // Returns the custom native template id of this ad.
        string GetTemplateId();

        // Returns the image byte[] for the given key.
        byte[] GetImageByteArray(string key);

        // Returns the available asset names of all enabled custom assets in the ad..
        List<string> GetAvailableAssetNames();

        // Returns the string asset for the given key.
        string GetText(string key);

        // Performs the click action for a click at the given assetName.
        void PerformClick(string assetName);

        // Records that an impression has occurred for this ad
        void RecordImpression();
    }
}
