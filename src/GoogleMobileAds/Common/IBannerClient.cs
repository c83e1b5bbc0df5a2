using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // A callback extension point for BannerView implementations.
    //
    // @see GoogleMobileAds.Api.BannerView
    public interface IBannerClient
    {
        // Subscribe to this event to be notified when an ad has been loaded
        // into the current instance.
        event EventHandler<EventArgs> OnAdLoaded;

        // Subscribe to this event to be notified when the BannerView has failed to
        // load an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Subscribe to this event to be notified when the banner view will launch a
        // fullscreen overlay.
        event EventHandler<EventArgs> OnAdOpening;

        // Subscribe to this event to be notified when the fullscreen overlay will be
        // destroyed.
        event EventHandler<EventArgs> OnAdClosed;

        // Subscribe to this event to be notified when the banner will leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a BannerView and sets up references using GetInstanceFrom<BannerView,
        // IBannerClient>().
        void CreateBannerView(
            string adUnitId,
            AdSize adSize,
            AdPosition position);

        // Creates a BannerView and sets up references using GetInstanceFrom<BannerView,
        // IBannerClient>().
        void CreateBannerView(
            string adUnitId,
            AdSize adSize,
            int x,
            int y);

        // Loads a banner ad into the invoking BannerView the using the specified ad
        // request.
        void LoadAd(AdRequest request);

        // Shows the invoking banner view. If the banner was loaded, this method will
        // bring it to the front.
        void ShowBannerView();

        // Hides the invoking banner view from the screen.
        void HideBannerView();

        // Explicitly destroys the BannerView and associated native resources.
        void DestroyBannerView();
    }
}
