using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Client to extend native ad loading functionality from the Unity mediation plugin.
    //
    // @seealso GoogleMobileAds.Api.AdLoader
    public interface IAdLoaderClient
    {
        // Subscribe to this event to be notified when the AdLoader has failed to
        // load a native ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Subscribe to this event to be notified when the AdLoader has loaded a
        // custom native template ad.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Send a native ad load request to the specified AdLoader.
        void LoadAd(AdRequest request);
    }
}
