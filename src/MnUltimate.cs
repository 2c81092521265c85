/*
 * Manages one interstitial ad through UM_AdManager using two flags: loadingInterstitial blocks
 * duplicate load requests, and readyInterstitial gates showing. A load request made before the
 * manager is inited goes to Init instead. Init registers the load, fail and close handlers, starts
 * the manager and requests a load. The handlers then flip the flags. Audio is paused while an ad
 * shows and resumed when it closes. The Late variants delay a call by the given number of seconds.
 */
using System;
using UnityEngine;

public class MnUltimate : Singleton<MnUltimate>
{

	[NonSerialized]
	public bool readyInterstitial;

	[NonSerialized]
	bool loadingInterstitial;

	[NonSerialized]
	bool isRegistered;

	void Start ()
	{
		// A later scene's copy finds the manager already inited, so it registers here.
		RegisterCallbacks (true);
	}

	void OnDestroy ()
	{
		RegisterCallbacks (false);
	}

	public void LoadInterstitialAdLate (float value)
	{
		MnDebug.Log ("LoadInterstitialAdLate");
		// Invoke finds the method by its name string, so renaming LoadInterstitialAd quietly
		// breaks this delayed call.
		Invoke ("LoadInterstitialAd", value);
	}

	public void LoadInterstitialAd ()
	{
		if (!UM_AdManager.IsInited) {
			Init ();
			return;
		}
		if (readyInterstitial) {
			return;
		}
		if (loadingInterstitial) {
			return;
		}
		MnDebug.Log ("LoadInterstitialAd");
		loadingInterstitial = true;
		UM_AdManager.LoadInterstitialAd ();
	}

	public void ShowInterstitialAdLate (float value)
	{
		MnDebug.Log ("ShowInterstitialAdLate");
		Invoke ("ShowInterstitialAd", value);
	}

	public void ShowInterstitialAd ()
	{
		if (!readyInterstitial) {
			return;
		}
		MnDebug.Log ("ShowInterstitialAd");
		AudioListener.pause = true;
		UM_AdManager.ShowInterstitialAd ();

		// Cleared right after showing so one loaded ad is never shown twice; another load is
		// needed first.
		readyInterstitial = false;
	}

	void Init ()
	{
		if (UM_AdManager.IsInited) {
			return;
		}
		MnDebug.Log ("UM_AdManager.Init");
		RegisterCallbacks (true);
		UM_AdManager.Init ();
		LoadInterstitialAd ();
	}

	void RegisterCallbacks (bool value)
	{
		// The guard makes registering and unregistering idempotent, so both Start and Init can
		// call this without adding the handlers twice.
		if (isRegistered == value) {
			return;
		}
		isRegistered = value;
		if (value) {
			UM_AdManager.OnInterstitialLoaded += HandleOnInterstitialLoaded;
			UM_AdManager.OnInterstitialLoadFail += HandleOnInterstitialLoadFail;
			UM_AdManager.OnInterstitialClosed += HandleOnInterstitialClosed;
		} else {
			UM_AdManager.OnInterstitialLoaded -= HandleOnInterstitialLoaded;
			UM_AdManager.OnInterstitialLoadFail -= HandleOnInterstitialLoadFail;
			UM_AdManager.OnInterstitialClosed -= HandleOnInterstitialClosed;
		}
	}

	private void HandleOnInterstitialClosed ()
	{
		MnDebug.Log ("HandleOnInterstitialClosed");
		readyInterstitial = false;
		AudioListener.pause = false;
	}

	private void HandleOnInterstitialLoadFail ()
	{
		MnDebug.Log ("HandleOnInterstitialLoadFail");
		loadingInterstitial = false;
		readyInterstitial = false;
	}

	private void HandleOnInterstitialLoaded ()
	{
		MnDebug.Log ("HandleOnInterstitialLoaded");
		loadingInterstitial = false;
		readyInterstitial = true;
	}




}
