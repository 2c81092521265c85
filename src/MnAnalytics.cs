/*
 * At startup, builds a "version - platform" string, stores it in the Google Analytics settings and
 * client, then starts tracking.
 */
using UnityEngine;
using SA.Analytics.Google;

public class MnAnalytics : Singleton<MnAnalytics> 
{
    private string version;
	// Use this for initialization
    internal void Awake()
    {
        base.Awake();

        // Runs before StartTracking, so the version is already in place when tracking begins.
        SetVersion(Application.version + " - " + Application.platform.ToString());

        Manager.StartTracking();
    }

    private void Start()
    {

    }

    private void OnDestroy()
    {
    }

    private void SetVersion(string value)
    {
        version = value;
        MnDebug.Log(version);
        GA_Settings.Instance.AppVersion = version;
        Manager.Client.SetApplicationVersion(version);
    }
}
