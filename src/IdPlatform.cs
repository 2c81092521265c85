using System;

/// <summary>
/// One key of MnIdPlatform with its value for each platform.
/// </summary>
[Serializable]
public class IdPlatform
{
    public string key;
    public string idAndroid;
    public string idIos;
    public string idPc;
}
