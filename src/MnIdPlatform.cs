using UnityEngine;

/// <summary>
/// Ad ids and the ad order XML urls per platform, set in the scene under a key each.
/// </summary>
public class MnIdPlatform : Singleton<MnIdPlatform>
{
    public IdPlatform[] ids;

    /// <summary>
    /// The value of key for the running platform; null for an unknown key.
    /// </summary>
    public static string GetIdPlatform(string key)
    {
        IdPlatform[] ids = Singleton<MnIdPlatform>.ins.ids;

        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i].key != key)
            {
                continue;
            }

            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    return ids[i].idAndroid;
                case RuntimePlatform.IPhonePlayer:
                    return ids[i].idIos;
                default:
                    return ids[i].idPc;
            }
        }

        return null;
    }
}
