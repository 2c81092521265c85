// Stand-in for Stan's Assets' UM_AdManager: interstitials that load at once and close after showing.
using System;
using UnityEngine;

public static class UM_AdManager
{
    public static event Action OnInterstitialLoaded = delegate { };
    public static event Action OnInterstitialLoadFail = delegate { };
    public static event Action OnInterstitialClosed = delegate { };

    public static bool IsInited { get; private set; }

    public static void Init()
    {
        IsInited = true;
    }

    public static void LoadInterstitialAd()
    {
        OnInterstitialLoaded();
    }

    public static void ShowInterstitialAd()
    {
        Debug.Log("UM_AdManager: interstitial shown");
        OnInterstitialClosed();
    }
}
