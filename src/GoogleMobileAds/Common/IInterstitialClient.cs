using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // The callback interface for the C# Interstitial object. A developer can extend interstitial
    // ad functionality by implementing this interface.
    //
    // @seealso GoogleMobileAds.Api.InterstitialAd
    public interface IInterstitialClient
    {
        // Subscribe to this event to be notified when the interstitial has finished
        // loading an ad.
        event EventHandler<EventArgs> OnAdLoaded;

        // Subscribe to this event to be notified when the interstitial has failed to
        // load an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Subscribe to this event to be notified when the interstitial will launch a
        // fullscreen overlay.
        event EventHandler<EventArgs> OnAdOpening;

        // Subscribe to this event to be notified when the fullscreen overlay will be
        // destroyed.
        event EventHandler<EventArgs> OnAdClosed;

        // Subscribe to this event to be notified when the interstitial will leave the
        // application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Called on the invoking instance of InterstitalAds by CreateInterstitialAd()
        // to create the interstitial object, and associates the instance with the C# object via
        // GetInstanceFrom<Interstital, IInterstitialClient>().
        void CreateInterstitialAd(string adUnitId);

        // Loads an interstitial ad into the invoking InterstitialAd instance with the
        // specified ad request.
        void LoadAd(AdRequest request);

        // Checks the load status of the interstitial.
        bool IsLoaded();

        // Shows the invoking interstitial.
        void ShowInterstitial();

        // Destroys the invoking InterstitialAd and releases the associated native
        // resources.
        void DestroyInterstitial();
    }
}
