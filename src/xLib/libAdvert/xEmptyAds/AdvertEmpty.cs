/*
 * A placeholder slot: always ready, and showing it closes immediately.
 */
namespace xLib.libAdvert.xEmptyAds
{
	public class AdvertEmpty : AdvertBase
	{
		protected override void Load()
		{
			SetLoadedBase(true);
		}

		protected override void Show()
		{
			OnCloseBase();
		}
	}
}
