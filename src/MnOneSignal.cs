using UnityEngine;

public class MnOneSignal : Singleton<MnOneSignal> 
{
    // Use this for initialization
    void Start() 
    {
        // Set up once when the singleton starts.
        OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER");
    }
}
