// Stand-in for Stan's Assets' UM_GameServiceManager: player sign-in and the last score sent to each leaderboard.
using System;
using System.Collections.Generic;

public class UM_GameServiceManager
{
    public static event Action OnPlayerConnected = delegate { };
    public static event Action OnPlayerDisconnected = delegate { };

    private readonly Dictionary<string, long> scores = new Dictionary<string, long>();

    public bool IsConnected { get; private set; }

    public void Connect()
    {
        IsConnected = true;
        OnPlayerConnected();
    }

    public void SubmitScore(string leaderboardId, long score, int contextId)
    {
        scores[leaderboardId] = score;
    }

    // The last score submitted to the board, or 0 when none was.
    public long GetScore(string leaderboardId)
    {
        long score;
        scores.TryGetValue(leaderboardId, out score);
        return score;
    }
}
