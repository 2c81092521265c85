/*
 * Wraps Unity Ads. It initializes once at Start, then shows an ad for a placement name only when
 * that placement is ready. Every show pauses the AudioListener, and the result callback unpauses
 * it, whether the ad failed, was skipped or finished. ShowAd uses one shared ShowOptions built
 * when callbacks are registered. ShowAdRewarded builds its own options, so a finished rewarded
 * video also adds the reward to the player's money.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class MnUnity : Singleton<MnUnity>
{
	[NonSerialized]
	bool isInited;

	[NonSerialized]
	bool isRegistered;

	[NonSerialized]
	ShowOptions defaultCallbacks;

	void Start ()
	{
		Init ();
	}

	void OnDestroy ()
	{
		RegisterCallbacks (false);
	}

	/// <summary>
	/// Static, so callers can check a placement without going through the instance.
	/// </summary>
	public static bool IsAdReady (string zone)
	{
		return Advertisement.IsReady (zone);
	}

	public void ShowAd (string value)
	{
		if (!IsAdReady (value)) {
			return;
		}
		MnDebug.Log ("ShowInterstitialAd");
		OnStartedUnityAds ();
		// defaultCallbacks is created by RegisterCallbacks(true), which Init runs at Start.
		Advertisement.Show (value, defaultCallbacks);
	}

	public void ShowAdRewarded (int reward)
	{
		if (!IsAdReady ("rewardedVideo")) {
			return;
		}

		ShowOptions options = new ShowOptions ();
		options.resultCallback = delegate(ShowResult result) {
			OnShowResult (result);
			// Only Finished pays out. A skipped or failed video pays nothing, though OnShowResult
			// still unpauses the audio.
			if (result == ShowResult.Finished) {						
				Singleton<MnPlayer>.ins.AddMoney (reward, true);			
			}
		};		
		OnStartedUnityAds ();
		Advertisement.Show ("rewardedVideo", options);
	}

	void Init ()
	{
		if (isInited) {
			return;
		}
		isInited = true;
		MnDebug.Log ("MnUnity.Init");				

		// The second argument is the test-mode flag, taken from the debug setting.
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", Singleton<MnDebug>.ins.debugMode);
		RegisterCallbacks (true);
	}

	void RegisterCallbacks (bool value)
	{
		if (isRegistered == value) {
			return;
		}
		isRegistered = value;
		if (value) {
			defaultCallbacks = new ShowOptions ();
			defaultCallbacks.resultCallback = delegate(ShowResult result) {
				OnShowResult (result);
			};
		} else {
			
		}
	}

	void OnShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Failed:
			OnFailedUnityAds ();
			break;

		case ShowResult.Skipped:
			OnSkippedUnityAds ();
			break;

		case ShowResult.Finished:
			OnFinishedUnityAds ();
			break;

		}
	}

	void OnStartedUnityAds ()
	{
		MnDebug.Log ("OnStartedUnityAds");
		AudioListener.pause = true;
	}

	void OnFailedUnityAds ()
	{
		MnDebug.Log ("OnFailedUnityAds");
		OnClosedUnityAds ();
	}

	void OnSkippedUnityAds ()
	{
		MnDebug.Log ("OnSkippedUnityAds");
		OnClosedUnityAds ();
	}

	void OnFinishedUnityAds ()
	{
		MnDebug.Log ("OnFinishedUnityAds");
		OnClosedUnityAds ();
	}

	void OnClosedUnityAds ()
	{
		MnDebug.Log ("OnClosedUnityAds");
		AudioListener.pause = false;
	}



}
