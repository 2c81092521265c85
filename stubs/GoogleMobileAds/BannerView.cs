// Stand-in for Google Mobile Ads' BannerView: loads at once; showing reports opening, hiding reports closing.
using System;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// In the SDK, opening and closing follow a tap on the ad, not Show and Hide.
        /// </summary>
        public void Show()
        {
            OnAdOpening?.Invoke(this, EventArgs.Empty);
        }

        public void Hide()
        {
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        public void Destroy()
        {
        }
    }
}
