// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialized, and a shown ad finishes at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        private static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            Debug.Log("Advertisement.Initialize: " + gameId + " test " + testMode);
            initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            // Every placement counts as ready once initialized; Unity Ads tracks readiness per
            // placement.
            return initialized;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(ShowResult.Finished);
            }
        }
    }
}
