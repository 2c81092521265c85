/*
 * Drives one Audience Network interstitial through the flags isInited, loadingInterstitial and
 * readyInterstitial. The first LoadInterstitialAd call only runs Init, which creates the ad, wires
 * its callbacks and calls LoadInterstitialAd again now that isInited is set. The load callbacks
 * then clear loadingInterstitial and set or clear readyInterstitial, and closing a shown ad clears
 * readyInterstitial so another can load.
 */
using AudienceNetwork;
using UnityEngine;

public class MnFbAudience : Singleton<MnFbAudience>
{
    /// <summary>
    /// NonSerialized keeps Unity from saving this public flag, so it starts false each run.
    /// </summary>
    [System.NonSerialized]
    public bool readyInterstitial;
    [System.NonSerialized]
    private bool loadingInterstitial, isInited;
    [System.NonSerialized]
    private string idInterstitiad;
    [System.NonSerialized]
    private InterstitialAd interstitialAd;
    [System.NonSerialized]
    private bool isRegistered;

    private void Start()
    {
        
    }

    private void OnDestroy()
    {
        // If Init never ran, isRegistered is still false, and RegisterCallbacks returns before
        // touching the ad.
        RegisterCallbacks(false);
    }

    public void LoadInterstitialAdLate(float value)
    {
        MnDebug.Log("LoadInterstitialAdLate");
        Invoke("LoadInterstitialAd", value);
    }

    public void LoadInterstitialAd()
    {
        if (!isInited)
        {
            Init();
            return;
        }

        // An ad that is ready or mid-load is not requested again, so repeated calls make no new
        // request until the ad closes or fails.
        if (readyInterstitial)
        {
            return;
        }

        if (loadingInterstitial)
        {
            return;
        }

        MnDebug.Log("LoadInterstitialAd");
        loadingInterstitial = true;
        interstitialAd.LoadAd();
    }

    public void ShowInterstitialAdLate(float value)
    {
        MnDebug.Log("ShowInterstitialAdLate");
        Invoke("ShowInterstitialAd", value);
    }

    public void ShowInterstitialAd()
    {
        MnDebug.Log("ShowInterstitialAd");
        
        if (!readyInterstitial)
        {
            return;
        }

        // Game audio is paused while the ad is up; InterstitialAdWillClose unpauses it.
        AudioListener.pause = true;
        interstitialAd.Show();
    }

    private void Init()
    {
        if (isInited)
        {
            return;
        }

        isInited = true;
        MnDebug.Log("MnFbAudience.Init");
        
        idInterstitiad = "YOUR_AUDIENCE_NETWORK_PLACEMENT_ID";
        interstitialAd = new InterstitialAd(idInterstitiad);

        RegisterCallbacks(true);
        LoadInterstitialAd();
    }

    private void RegisterCallbacks(bool value)
    {
        // Passing the current value does nothing, so the callbacks are wired once and Dispose runs
        // at most once.
        if (isRegistered == value)
        {
            return;
        }

        isRegistered = value;

        if (value)
        {
            interstitialAd.Register(gameObject);
            interstitialAd.InterstitialAdDidLoad = () => InterstitialAdDidLoad();
            interstitialAd.InterstitialAdDidFailWithError = (error) => InterstitialAdDidFailWithError();
            interstitialAd.InterstitialAdWillLogImpression = () => InterstitialAdWillLogImpression();
            interstitialAd.InterstitialAdDidClick = () => InterstitialAdDidClick();
            interstitialAd.InterstitialAdWillClose = () => InterstitialAdWillClose();
        }
        else
        {
            interstitialAd.Dispose();
        }
    }

    void InterstitialAdDidLoad()
    {
        MnDebug.Log("InterstitialAdDidLoad");
        loadingInterstitial = false;
        readyInterstitial = true;
    }

    void InterstitialAdDidFailWithError()
    {
        MnDebug.Log("InterstitialAdDidFailWithError");
        // Clearing the loading flag lets the next LoadInterstitialAd call retry.
        loadingInterstitial = false;
        readyInterstitial = false;
    }

    void InterstitialAdWillLogImpression()
    {
        MnDebug.Log("InterstitialAdWillLogImpression");
    }

    void InterstitialAdDidClick()
    {
        MnDebug.Log("InterstitialAdDidClick");
    }

    void InterstitialAdWillClose()
    {
        MnDebug.Log("InterstitialAdWillClose");
        // Cleared so that a later LoadInterstitialAd fetches a new ad.
        readyInterstitial = false;
        AudioListener.pause = false;
    }
}
