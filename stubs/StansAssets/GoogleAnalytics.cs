// Stand-in for Stan's Assets' Google Analytics (SA.Analytics.Google): Manager, its client and GA_Settings; hits are logged.
using UnityEngine;

namespace SA.Analytics.Google
{
    public static class Manager
    {
        public static GA_Client Client { get; } = new GA_Client();

        public static void StartTracking()
        {
            Debug.Log("GA StartTracking");
        }
    }

    public class GA_Client
    {
        public void SetApplicationVersion(string version)
        {
            Debug.Log("GA SetApplicationVersion: " + version);
        }

        /// <summary>
        /// Only logged here; the plug-in posts this screen view to Google Analytics.
        /// </summary>
        public void SendScreenHit(string screenName)
        {
            Debug.Log("GA SendScreenHit: " + screenName);
        }
    }

    public class GA_Settings
    {
        public static GA_Settings Instance { get; } = new GA_Settings();

        public string AppVersion;
    }
}
