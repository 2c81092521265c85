namespace xLib.libAdvert.xGoogleAds
{
	/// <summary>
	/// Banner sizes offered in the inspector; GoogleAdsHelper maps each to the SDK size.
	/// </summary>
	public enum BannerSize
	{
		Banner,
		MediumRectangle,
		IABBanne,
		Leaderboard,
		SmartBanner
	}
}
