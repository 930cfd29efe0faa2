/*
 * Platform ad-loader contract: LoadAd takes a request, and results arrive through the failure or
 * custom native template events.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
