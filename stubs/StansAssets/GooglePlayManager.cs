// Stand-in for Stan's Assets' GooglePlayManager: loading the leaderboards is only logged.
using UnityEngine;

public class GooglePlayManager
{
    public void LoadLeaderBoards()
    {
        Debug.Log("GooglePlayManager.LoadLeaderBoards");
    }
}
