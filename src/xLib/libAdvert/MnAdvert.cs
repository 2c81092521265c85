/*
 * Acts as a single front for two ad rotations, one interstitial and one rewarded, each an xAdvert.
 * From Start until destruction it forwards their show and close callbacks into its own Action
 * fields, so callers subscribe in one place; onReward is fed by the rewarded rotation alone. The
 * TryShow methods defer to each rotation's own choice of slot. The Show methods bypass the
 * rotation and load, then show, one slot picked by index.
 */
namespace xLib.libAdvert
{
	using System;
	using UnityEngine;
	using UnityEngine.Assertions;


	public class MnAdvert : Singleton<MnAdvert>
	{
		public xAdvert interstitial;
		public xAdvert rewarded;

		/// <summary>
		/// These default to empty lambdas, so forwarding never meets a null delegate.
		/// </summary>
		public Action onShow = () => { };
		public Action onClose = () => { };
		public Action onReward = () => { };

		//==========================================================================================

		void Start()
		{
			Register(true);
		}

		//==========================================================================================

		void OnDestroy()
		{
			Register(false);
		}

		//==========================================================================================

		public void TryShowInterstitial()
		{
			interstitial.TryShow();
		}

		public void TryShowRewarded()
		{
			rewarded.TryShow();
		}

		public void ShowInterstitial(int id)
		{
			// id indexes the interstitial's advert array directly, so it must be in range.
			interstitial.advert[id].LoadBase();
			interstitial.advert[id].ShowBase();
		}

		//==========================================================================================

		public void ShowRewarded(int id)
		{
			rewarded.advert[id].LoadBase();
			rewarded.advert[id].ShowBase();
		}

		//==========================================================================================

		void Register(bool value)
		{
			if (value)
			{
				interstitial.onShow += OnShow;
				interstitial.onClose += OnClose;

				rewarded.onShow += OnShow;
				rewarded.onClose += OnClose;
				rewarded.onReward += OnReward;
			}
			else
			{
				interstitial.onShow -= OnShow;
				interstitial.onClose -= OnClose;

				rewarded.onShow -= OnShow;
				rewarded.onClose -= OnClose;
				rewarded.onReward -= OnReward;
			}
		}

		//==========================================================================================

		public void OnShow()
		{
			onShow();
		}
		public void OnClose()
		{
			onClose();
		}
		public void OnReward()
		{
			onReward();
		}
	}
}
