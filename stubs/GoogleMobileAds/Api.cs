// Stand-in for the ads SDK's API types (GoogleMobileAds.Api), not the SDK: the types that the ads
// client interfaces name, with nothing in them, since nothing in the game calls them.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
