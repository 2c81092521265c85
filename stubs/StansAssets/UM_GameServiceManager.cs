// Stand-in for Stan's Assets' UM_GameServiceManager: player sign-in, and each score sent to a leaderboard, logged.
using System;

public class UM_GameServiceManager
{
    public static event Action OnPlayerConnected = delegate { };
    public static event Action OnPlayerDisconnected = delegate { };

    public bool IsConnected { get; private set; }

    public void Connect()
    {
        IsConnected = true;
        OnPlayerConnected();
    }

    public void SubmitScore(string leaderboardId, long score, int contextId)
    {
        UnityEngine.Debug.Log("UM_GameServiceManager.SubmitScore " + leaderboardId + ": " + score);
    }
}
