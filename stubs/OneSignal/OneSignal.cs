// Stand-in for OneSignal's push notification plug-in: Init is only logged.
using UnityEngine;

public static class OneSignal
{
    public static void Init(string appId, string googleProjectNumber)
    {
        Debug.Log("OneSignal.Init: " + appId + " " + googleProjectNumber);
    }
}
