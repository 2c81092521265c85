/*
 * Singleton that applies frame-rate, vsync and no-sleep settings at start and handles two kinds of
 * pause. Application pause stores the time scale and stops time and audio, restoring both on
 * resume. OnGamePause is an in-game pause that nearly stops time and changes the mixer's effects
 * parameter. PlayerPrefs are saved on quit.
 */
using UnityEngine;

public class MnApplication : Singleton<MnApplication>
{
    public bool fullScreen;
    public int VSync;
    public int targetFPS;
    public static bool isGamePaused;
    float lastTimeScale = 1f;

    void Start()
    {
        Init();
    }

    void Init()
    {
        SetTargetFPS(targetFPS);
    }

    void SetScreen()
    {
        Screen.fullScreen = fullScreen;
        Screen.SetResolution(Screen.width, Screen.height, fullScreen, targetFPS);
    }

	void SetTargetFPS(int value)
	{
        Application.targetFrameRate         = value;
        QualitySettings.vSyncCount  = VSync;
        Screen.sleepTimeout                = SleepTimeout.NeverSleep;
	}

    void OnApplicationFocus(bool status)
    {
    }

    void OnApplicationPause(bool status)
    {
        MnDebug.Log("OnApplicationPause: " + status);
        OnAppPause(status);
    }

    void OnAppPause(bool status)
    {

        AudioListener.pause     = status;

        if (status)
        {
            if (Time.timeScale == 0)
            {
                // When time is already stopped, lastTimeScale is kept, so resume restores the
                // earlier saved scale rather than 0.
                return;
            }

            lastTimeScale   = Time.timeScale;
            Time.timeScale  = 0f;
        }
        else
        {
            Time.timeScale  = lastTimeScale;
        }
    }

    public static void OnGamePause(bool status)
    {
        isGamePaused    = status;
        if (status)
        {
            // 0.01 keeps time running very slowly; on unpause, -100 makes MnMixer clear the
            // effects parameter instead of setting it.
            Time.timeScale = 0.01f;
            Singleton<MnMixer>.ins.SetMixer("effects", -80);
        }
        else
        {
            Time.timeScale = 1;
            Singleton<MnMixer>.ins.SetMixer("effects", -100);
        }
    }

    void OnApplicationQuit()
    {
        PlayerPrefs.Save();
    }
}
