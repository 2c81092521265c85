/*
 * Adapts the Google rewarded video ad to AdvertBase, relaying load, failure, close and reward
 * events to the base handlers. Unlike the interstitial, it uses the SDK's shared instance, so the
 * ad unit id is passed with each load request. Unregistering only drops this slot's handlers and
 * its reference rather than destroying the ad.
 */
namespace xLib.libAdvert.xGoogleAds
{
	using GoogleMobileAds.Api;
	using System;

	public class GoogleAdsRewarded : AdvertBase
	{
		//==========================================================================================

		private RewardBasedVideoAd advert;
		private AdRequest request;

		//==========================================================================================

		protected override void Register(bool value)
		{
			if (value)
			{
				// Every slot of this type receives the same instance, so each attached slot hears
				// events raised for any of them.
				advert = RewardBasedVideoAd.Instance;
				advert.OnAdLoaded += OnLoad;
				advert.OnAdFailedToLoad += OnLoadFail;
				advert.OnAdClosed += OnClose;
				advert.OnAdRewarded += OnReward;
			}
			else
			{
				advert.OnAdLoaded -= OnLoad;
				advert.OnAdFailedToLoad -= OnLoadFail;
				advert.OnAdClosed -= OnClose;
				advert.OnAdRewarded -= OnReward;
				advert = null;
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

		private void OnReward(object sender, Reward args)
		{
			OnRewardBase();
		}

		//==========================================================================================

		protected override void Load()
		{
			request = new AdRequest.Builder().Build();

			advert.LoadAd(request, idPlatform);
		}

		//==========================================================================================

		protected override void Show()
		{
			advert.Show();
		}
	}
}
