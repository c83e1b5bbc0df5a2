using System.Collections.Generic;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Represents a native custom template ad.
    //
    // @seealso GoogleMobileAds.Api.CustomNativeTemplateAd
    // A developer can extend custom native ad functionality by implementing this interface.
    public interface ICustomNativeTemplateClient
    {
        // Retrieves the ID of the custom native template ad.
        string GetTemplateId();

        // Returns image data as a byte array for the specified asset key.
        byte[] GetImageByteArray(string key);

        // Retrieves a list of the available asset names.
        List<string> GetAvailableAssetNames();

        // Retrieves value as a string for the specified asset key.
        // This can be used with asset keys that would usually return
        // text values. If the asset being specified returns an object with a
        // |toString| method, this will return the value returned by
        // |toString|.
        string GetText(string key);

        // Notifies the custom native ad that a click has occurred on a text,
        // video, or image asset. It's necessary to call RecordImpression() between this call and
        // a custom native ad being received.
        void PerformClick(string assetName);

        // Let the SDK know that the custom native ad is being displayed on
        // the screen.
        void RecordImpression();
    }
}
