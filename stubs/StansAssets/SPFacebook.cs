// Stand-in for Stan's Assets' SPFacebook: login as a local stand-in user, logout and the user's data.
using System;
using UnityEngine;

public class SPFacebook
{
    public static event Action<FB_LoginResult> OnAuthCompleteAction = delegate { };
    public static event Action OnLogOut = delegate { };
    public static event Action<FB_Result> OnUserDataRequestCompleteAction = delegate { };

    public bool IsLoggedIn { get; private set; }
    public FB_UserInfo userInfo { get; private set; }

    public void Init()
    {
        Debug.Log("SPFacebook.Init");
    }

    // Logs in the machine's user as the Facebook user.
    public void Login()
    {
        IsLoggedIn = true;
        userInfo = new FB_UserInfo(Environment.UserName);
        OnAuthCompleteAction(new FB_LoginResult(true));
    }

    public void Logout()
    {
        IsLoggedIn = false;
        OnLogOut();
    }

    // Succeeds while logged in.
    public void LoadUserData()
    {
        OnUserDataRequestCompleteAction(new FB_Result(IsLoggedIn));
    }
}
