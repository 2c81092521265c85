/*
 * Maps the project's BannerSize choices onto the SDK's AdSize values, falling back to the standard
 * banner for any value not listed.
 */
namespace xLib.libAdvert.xGoogleAds
{
	using GoogleMobileAds.Api;

	public static class GoogleAdsHelper
	{
		public static AdSize GetSize(BannerSize size)
		{
			switch (size)
			{ 
				case BannerSize.Banner:
					return AdSize.Banner;
				case BannerSize.MediumRectangle:
					return AdSize.MediumRectangle;
				case BannerSize.IABBanne:
					return AdSize.IABBanner;
				case BannerSize.Leaderboard:
					return AdSize.Leaderboard;
				case BannerSize.SmartBanner:
					return AdSize.SmartBanner;
				default:
					return AdSize.Banner;
			}
		}
	}
}
