/*
 * Declares a banner client: create a view from unit ID, size and position, load it with a request,
 * show, hide or destroy it, and raise five lifecycle events.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    internal interface IBannerClient
    {
		event EventHandler<EventArgs> OnAdLoaded;
		
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		
		event EventHandler<EventArgs> OnAdOpening;

		event EventHandler<EventArgs> OnAdClosed;

		event EventHandler<EventArgs> OnAdLeavingApplication;

		void CreateBannerView(string adUnitId, AdSize adSize,
                              AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();
		
        void DestroyBannerView();
    }
}
