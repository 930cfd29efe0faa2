// Stand-in for the AdMob plug-in's types (GoogleMobileAds.Api) that src/ names: no ads are fetched.
// Plainly, an interstitial loads unless the host or a test says there is none (available).
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    // Named by src/GoogleMobileAds/Common only.
    public class AdSize { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }

    public class InterstitialAd
    {
        public static bool available = true;
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) => loaded = available;

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded) Debug.Log("interstitial shown: " + adUnitId);
            loaded = false;
        }
    }
}
