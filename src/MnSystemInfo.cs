using System;
using UnityEngine;

/// <summary>
/// This device's id and whether the scene lists it as a test device, for the ad networks' test
/// mode. Both are read from the device each time, so they are right even before this Awake.
/// </summary>
public class MnSystemInfo : Singleton<MnSystemInfo>
{
    public string[] testDevices;

    public string idDevice
    {
        get { return SystemInfo.deviceUniqueIdentifier; }
    }

    public bool isTestDevice
    {
        get { return Array.IndexOf(testDevices, idDevice) != -1; }
    }
}
