using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // A callback extension point for the NativeExpressAdViewClient object. This allows language
    // agnostic implementations of a NativeExpressAdView that responds to life cycle events from
    // the native libraries.
    //
    // @seealso GoogleMobileAds.Api.NativeExpressAdView
    public interface INativeExpressAdClient
    {
        // Subscribe to this event to be notified when an ad has been loaded
        // into the current instance.
        event EventHandler<EventArgs> OnAdLoaded;

        // Subscribe to this event to be notified when the NativeExpressAdView
        // has failed to load an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Subscribe to this event to be notified when the native express ad will
        // launch a fullscreen overlay.
        event EventHandler<EventArgs> OnAdOpening;

        // Subscribe to this event to be notified when the fullscreen overlay will be
        // destroyed.
        event EventHandler<EventArgs> OnAdClosed;

        // Subscribe to this event to be notified when the native express ad will
        // leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a NativeExpressAdView and sets up references using
        // GetInstanceFrom<NativeExpressAdView, INativeExpressAdViewClient>().
        void CreateNativeExpressAdView(
            string adUnitId,
            AdSize adSize,
            AdPosition position);

        // Creates a NativeExpressAdView and sets up references using
        // GetInstanceFrom<NativeExpressAdView, INativeExpressAdViewClient>().
        void CreateNativeExpressAdView(
            string adUnitId,
            AdSize adSize,
            int x,
            int y);

        // Loads a native express ad into the invoking NativeExpressAdView the using
        // the specified ad request.
        void LoadAd(AdRequest request);

        // Shows the invoking native express ad view. If the ad was loaded, this
        // method will bring it to the front.
        void ShowNativeExpressAdView();

        // Hides the invoking native express ad view from the screen.
        void HideNativeExpressAdView();

        // Explicitly destroys the banner view and associated native resources.
        void DestroyNativeExpressAdView();
    }
}
