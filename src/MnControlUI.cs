using UnityEngine;

public class MnControlUI : Singleton<MnControlUI>
{
    public GameObject controlUI;
    public GameObject pauseUI;

    /// <summary>
    /// Pauses or resumes the game and shows the pause menu while paused.
    /// </summary>
    public void PauseButton()
    {
        MnApplication.OnGamePause(!MnApplication.isGamePaused);
        pauseUI.SetActive(MnApplication.isGamePaused);
    }
}
