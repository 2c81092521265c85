/*
 * Sends messages to Unity's console; Log ignores debugMode and needs no instance.
 */
using UnityEngine;

public class MnDebug : Singleton<MnDebug>
{
    public bool debugMode;

    public static void Log(object message)
    {
        Debug.Log(message);
    }
}
