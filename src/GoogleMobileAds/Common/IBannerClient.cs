/*
 * Platform banner contract: create a view from ad unit id, size and screen position, load a
 * request into it, then show, hide or destroy it. Load, failure, opening, closing and
 * leaving-the-app outcomes come back through the events rather than return values.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        
        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
