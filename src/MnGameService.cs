/*
 * Connects to the platform game service and mirrors the connection state into the PlayerPrefs key
 * "LoginGameService". Once connected, it asks the Google Play manager to load leaderboards.
 */
using UnityEngine;
using SA.Common.Pattern;

public class MnGameService : Singleton<MnGameService> 
{
    private void Start()
    {
        
    }

    private void LateLogin()
    {
        
    }

    public void GameServiceLogin()
    {
        MnDebug.Log("LoginGameService");
        // Subscribed before Connect so the callbacks are not missed; an earlier login's handlers are
        // removed first, so they do not stack.
        UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;
        UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
        UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
        UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
        SA.Common.Pattern.Singleton<UM_GameServiceManager>.Instance.Connect();
    }

    private void OnPlayerConnected()
    {
        MnDebug.Log("GameService Connected");
        // Only the connect handler removes itself. The disconnect handler stays subscribed and
        // sets the flag to 0 on any later disconnect.
        UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
        PlayerPrefs.SetInt("LoginGameService", 1);
        SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.LoadLeaderBoards();
    }

    private void OnPlayerDisconnected()
    {
        MnDebug.Log("GameService Disconnected");
        PlayerPrefs.SetInt("LoginGameService", 0);
    }
}
