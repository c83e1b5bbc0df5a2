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
        // ---[ Framework API ]---

        // Framework API: Subscribe to this event to be notified when the interstitial has finished
        // loading an ad.
        event EventHandler<EventArgs> OnAdLoaded;

        // Framework API: Subscribe to this event to be notified when the interstitial has failed to
        // load an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Framework API: Subscribe to this event to be notified when the interstitial will launch a
        // fullscreen overlay.
        event EventHandler<EventArgs> OnAdOpening;

        // Framework API: Subscribe to this event to be notified when the fullscreen overlay will be
        // destroyed.
        event EventHandler<EventArgs> OnAdClosed;

        // Framework API: Subscribe to this event to be notified when the interstitial will leave the
        // application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Framework API: Called on the invoking instance of InterstitalAds by CreateInterstitialAd()
        // to create the interstitial object, and associates the instance with the C# object via
        // GetInstanceFrom<Interstital, IInterstitialClient>().
        void CreateInterstitialAd(string adUnitId);

        // Framework API: Loads an interstitial ad into the invoking InterstitialAd instance with the
        // specified ad request.
        void LoadAd(AdRequest request);

        // Framework API: Checks the load status of the interstitial.
        bool IsLoaded();

        // Framework API: Shows the invoking interstitial.
        void ShowInterstitial();

        // Framework API: Destroys the invoking InterstitialAd and releases the associated native
        // resources.
        void DestroyInterstitial();
    }
}
