/*
 * Adapts a Unity Ads placement to AdvertBase. Readiness is polled from the SDK each LateUpdate
 * while the component is enabled, and SetLoaded turns polling off while the slot counts as loaded.
 * A finished video raises close then reward. Any slot being set unloaded tells every registered
 * instance to unload through a shared static delegate.
 */
namespace xLib.libAdvert.xUnityAds
{
	using System;
	using UnityEngine;
	using UnityEngine.Advertisements;

	public class UnityAdsVideo : AdvertBase
	{
		private static Action onUnloadAll = () => { };


		private ShowOptions showOptions;
		private Action unloadSelf;

		//==========================================================================================

		protected override void Register(bool value)
		{
			if (unloadSelf == null)
			{
				// Created once and reused, so the same delegate instance can later be removed from
				// onUnloadAll.
				unloadSelf = () => SetLoadedBase(false);
			}

			if (value)
			{
				showOptions = new ShowOptions { resultCallback = HandleShowResult };
				onUnloadAll += unloadSelf;
			}
			else
			{
				showOptions = new ShowOptions();
				onUnloadAll -= unloadSelf;
			}
		}

		//------------------------------------------------------------------------------------------

		void HandleShowResult(ShowResult result)
		{
			OnCloseBase();
			// Only ShowResult.Finished earns the reward; Skipped and Failed just close.
			if (result == ShowResult.Finished)
			{
				OnRewardBase();
			}
		}

		//==========================================================================================

		void LateUpdate()
		{
			if (Advertisement.IsReady(idPlatform))
			{
				SetLoadedBase(true);
			}
		}

		//==========================================================================================

		protected override void SetLoaded(bool value)
		{
			enabled = !isLoaded;
			if (value == false)
			{
				UnloadAll();
			}
		}

		static void UnloadAll()
		{
			onUnloadAll();
		}

		//==========================================================================================

		protected override void Load()
		{
			SetLoadedBase(Advertisement.IsReady(idPlatform));
		}

		//==========================================================================================

		protected override void Show()
		{
			Advertisement.Show(idPlatform, showOptions);
		}
	}
}
