using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Assets are addressed by string key, and GetAvailableAssetNames lists the names the getters
    /// and PerformClick accept.
    /// </summary>
    interface ICustomNativeTemplateClient
    {
        // Returns the ID for the template used to create this ad.
        string GetTemplateId();

        // Gets the byte array for the image with the given key.
        byte[] GetImageByteArray(string key);

        // Gets the list of available asset names.
        List<string> GetAvailableAssetNames();

        // Gets the text with the given key.
        string GetText(string key);

        // Perform a click on the asset with the given name.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
