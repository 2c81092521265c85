/*
 * Wraps one Google Mobile Ads banner. Awake looks up the ad unit id by key and, if one exists,
 * creates the banner at the chosen size and position and hooks its SDK events. Those events are
 * logged and relayed as inspector UnityEvents. Load requests an ad, Show and Hide toggle its
 * display, and OnDestroy unhooks the events and destroys the banner.
 */
namespace xLib.libAdvert.xGoogleAds
{
	using GoogleMobileAds.Api;
	using System;
	using UnityEngine;

	public class GoogleAdsBanner : MonoBehaviour
	{
		public string key;
		/// <summary>
		/// Null when the key has no id, which disables the whole component.
		/// </summary>
		private string idPlatform;

		//==========================================================================================

		private BannerView advertisement;
		private AdRequest request;

		public AdPosition adPosition;

		/// <summary>
		/// Defaults to the smart banner size; GoogleAdsHelper maps it to the SDK's AdSize.
		/// </summary>
		public BannerSize bannerSize = BannerSize.SmartBanner;

		//------------------------------------------------------------------------------------------

		private bool isRegistered;

		//------------------------------------------------------------------------------------------

		public UnityEngine.Events.UnityEvent onLoad;
		public UnityEngine.Events.UnityEvent onLoadFail;
		public UnityEngine.Events.UnityEvent onShow;
		public UnityEngine.Events.UnityEvent onClose;
		public UnityEngine.Events.UnityEvent onClick;

		//==========================================================================================

		void Awake()
		{
			idPlatform = MnIdPlatform.GetIdPlatform(key);
			Debug.Log(key + ": " + idPlatform);

			// Without an id no banner is created, so Load returns early and Show and Hide do
			// nothing.
			if (idPlatform == null)
			{
				return;
			}

			advertisement = new BannerView(idPlatform, GoogleAdsHelper.GetSize(bannerSize), adPosition);

			RegisterEvents(true);
		}

		//==========================================================================================

		void OnDestroy()
		{
			// If Awake returned early, the flag is still false, so this returns at once without
			// touching the missing banner.
			RegisterEvents(false);

			if (advertisement != null)
			{
				advertisement.Destroy();
			}
		}

		//==========================================================================================

		void RegisterEvents(bool value)
		{
			// The guard keeps each handler attached at most once and makes removal a no-op when
			// nothing was attached.
			if (isRegistered == value)
			{
				return;
			}

			isRegistered = value;

			Debug.Log("RegisterEvents: " + key + " " + value);
			if (value)
			{
				advertisement.OnAdLoaded += OnLoad;
				advertisement.OnAdOpening += OnShow;
				advertisement.OnAdFailedToLoad += OnLoadFail;
				advertisement.OnAdClosed += OnClose;
				// Leaving the application is reported as a click.
				advertisement.OnAdLeavingApplication += OnClick;
			}
			else
			{
				advertisement.OnAdLoaded -= OnLoad;
				advertisement.OnAdOpening -= OnShow;
				advertisement.OnAdFailedToLoad -= OnLoadFail;
				advertisement.OnAdClosed -= OnClose;
				advertisement.OnAdLeavingApplication -= OnClick;
			}
		}

		//==========================================================================================

		private void OnLoad(object sender, EventArgs args)
		{
			Debug.Log("onLoad: " + key);
			onLoad.Invoke();
		}

		private void OnLoadFail(object sender, AdFailedToLoadEventArgs args)
		{
			Debug.Log("onLoadFail: " + key);
			Debug.Log(args.Message);
			onLoadFail.Invoke();
		}

		private void OnShow(object sender, EventArgs args)
		{
			Debug.Log("onShow: " + key);
			onShow.Invoke();
		}

		private void OnClose(object sender, EventArgs args)
		{
			Debug.Log("onClose: " + key);
			onClose.Invoke();
		}

		private void OnClick(object sender, EventArgs args)
		{
			Debug.Log("onClick: " + key);
			onClick.Invoke();
		}

		//==========================================================================================

		public void Load()
		{
			Debug.Log("Load: " + key);
			if (idPlatform == null) { return; }

			request = new AdRequest.Builder().Build();
			// Each load builds a fresh request. The simulator is always marked as a test device,
			// and so is the current device, in upper case, when system info flags it.
			request.TestDevices.Add("SIMULATOR");
			if (Singleton<MnSystemInfo>.ins.isTestDevice)
			{
				request.TestDevices.Add(Singleton<MnSystemInfo>.ins.idDevice.ToUpper());
			}

			advertisement.LoadAd(request);
		}

		//==========================================================================================

		public void Show()
		{
			Debug.Log("Show: " + key);

			if (advertisement == null)
			{
				return;
			}

			advertisement.Show();
		}

		//==========================================================================================

		public void Hide()
		{
			Debug.Log("Hide: " + key);

			if (advertisement == null)
			{
				return;
			}

			advertisement.Hide();
		}
	}
}
