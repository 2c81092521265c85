/*
 * Adapts a Google interstitial ad to the AdvertBase slot. SDK load, failure and close events are
 * passed to the base's loaded, fail and close handlers, and Load and Show forward to the SDK.
 */
namespace xLib.libAdvert.xGoogleAds
{
	using GoogleMobileAds.Api;
	using System;

	public class GoogleAdsInterstitial : AdvertBase
	{
		//==========================================================================================

		private InterstitialAd advert;
		private AdRequest request;

		//==========================================================================================

		protected override void Register(bool value)
		{
			if (value)
			{
				// A new ad object is built per registration with the slot's id. Unregistering
				// unhooks and destroys it, so the two calls must alternate.
				advert = new InterstitialAd(idPlatform);
				advert.OnAdLoaded += OnLoad;
				advert.OnAdFailedToLoad += OnLoadFail;
				advert.OnAdClosed += OnClose;
			}
			else
			{
				advert.OnAdLoaded -= OnLoad;
				advert.OnAdFailedToLoad -= OnLoadFail;
				advert.OnAdClosed -= OnClose;
				advert.Destroy();
			}
		}

		//==========================================================================================

		private void OnLoad(object sender, EventArgs args)
		{
			SetLoadedBase(true);
		}

		private void OnLoadFail(object sender, AdFailedToLoadEventArgs args)
		{
			OnLoadFailBase();
		}

		private void OnClose(object sender, EventArgs args)
		{
			OnCloseBase();
		}

		//==========================================================================================

		protected override void Load()
		{
			// Each load sends a fresh, empty request.
			request = new AdRequest.Builder().Build();

			advert.LoadAd(request);
		}

		//==========================================================================================

		protected override void Show()
		{
			advert.Show();
		}
	}
}
