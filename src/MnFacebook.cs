/*
 * Wraps a Facebook plugin's login flow: a successful login chains into loading the user's name and
 * then the profile picture. Each stage stores its result on MnPlayer and refreshes MnActions.
 * Every handler is added just before its request and removes itself when it first fires, so each
 * request gets one callback. A PlayerPrefs key records the login state.
 */
using UnityEngine;
using SA.Common.Pattern;

public class MnFacebook : Singleton<MnFacebook> 
{
    private void Start()
    {
        SA.Common.Pattern.Singleton<SPFacebook>.Instance.Init();
    }

    public void Login()
    {
        SPFacebook.OnAuthCompleteAction += OnAuth;
        SA.Common.Pattern.Singleton<SPFacebook>.Instance.Login();
    }

    public void Logout()
    {
        SPFacebook.OnLogOut += OnLogout;
        SA.Common.Pattern.Singleton<SPFacebook>.Instance.Logout();
    }

    private void LoadUserData()
    {
        SPFacebook.OnUserDataRequestCompleteAction += OnUserDataLoaded;
        SA.Common.Pattern.Singleton<SPFacebook>.Instance.LoadUserData();
    }

    private void LoadProfileImage()
    {
        SA.Common.Pattern.Singleton<SPFacebook>.Instance.userInfo.OnProfileImageLoaded += ProfileImageLoaded;
        SA.Common.Pattern.Singleton<SPFacebook>.Instance.userInfo.LoadProfileImage(FB_ProfileImageSize.normal);
    }

    public void LikePage()
    {
    }

    public void Share()
    {
    }

    private void OnAuth(FB_LoginResult result)
    {
        // Removed before the success check, so a failed login also leaves no handler behind.
        SPFacebook.OnAuthCompleteAction -= OnAuth;

        if (result.IsSucceeded == false)
        {
            return;
        }

        // Taken from IsLoggedIn rather than from the result, and not saved here; the profile is
        // only saved once ProfileImageLoaded runs.
        Singleton<MnPlayer>.ins.saveProfile.fbLog = SA.Common.Pattern.Singleton<SPFacebook>.Instance.IsLoggedIn;

        if (Singleton<MnPlayer>.ins.saveProfile.fbLog)
        {
            PlayerPrefs.SetInt("LoginFacebook", 1);
            LoadUserData();
        }

        Singleton<MnActions>.ins.Refresh();
        MnDebug.Log("OnAuth: " + Singleton<MnPlayer>.ins.saveProfile.fbLog);
    }

    private void OnLogout()
    {
        SPFacebook.OnLogOut -= OnLogout;
        PlayerPrefs.SetInt("LoginFacebook", 0);
        Singleton<MnPlayer>.ins.saveProfile.fbLog = false;
        // Saved right away, so the logout persists without waiting for any other step.
        Singleton<MnPlayer>.ins.Save();
        Singleton<MnActions>.ins.Refresh();
        MnDebug.Log("OnLogout");
    }

    private void OnUserDataLoaded(FB_Result result)
    {
        SPFacebook.OnUserDataRequestCompleteAction -= OnUserDataLoaded;

        if (result.IsSucceeded)
        {
            // The name is only held in memory here; the Save in ProfileImageLoaded writes it
            // together with the picture.
            Singleton<MnPlayer>.ins.savePlayer.pName = SA.Common.Pattern.Singleton<SPFacebook>.Instance.userInfo.Name;
            LoadProfileImage();
        }

        MnDebug.Log("OnUserDataLoaded: " + result.IsSucceeded);
    }

    private void ProfileImageLoaded(FB_UserInfo userInfo)
    {
        SA.Common.Pattern.Singleton<SPFacebook>.Instance.userInfo.OnProfileImageLoaded -= ProfileImageLoaded;
        Singleton<MnPlayer>.ins.saveProfile.SetProfilePicture(userInfo.GetProfileImage(FB_ProfileImageSize.normal));
        Singleton<MnPlayer>.ins.Save();
        Singleton<MnActions>.ins.Refresh();
        MnDebug.Log("ProfileImageLoaded");
    }
}
