/*
 * Singleton that loads scenes by index or by name, shows or hides a loading screen and raises
 * onLoadingScreen. With loadAsync a coroutine holds scene activation while updating the progress
 * label and fill sprite every frame, then lets the scene activate; otherwise loading is
 * synchronous. Showing the screen also clears any game pause, and the screen is hidden once the
 * new level has loaded.
 */
using UnityEngine;
using System.Collections;

public class MnLoader : Singleton<MnLoader>
{
    public bool loadAsync;
    public float progress;
    public static event System.Action<bool> onLoadingScreen = isActive => { };

    public GameObject uiLoading;
    public UILabel label;
    public UISprite sprite;

    AsyncOperation asyncLoad;

    #region Loader

    public void LoadLevel(int val, bool showDefault = true)
    {
        SetLoadingScreen(showDefault);

        if (loadAsync)
        {
            StartCoroutine(LoadLevelAsync(val));
        }
        else
        {
            Application.LoadLevel(val);
        }
    }

    public void LoadLevel(string val, bool showDefault = true)
    {
        
        SetLoadingScreen(showDefault);

        if (loadAsync)
        {
            StartCoroutine(LoadLevelAsync(val));
        }
        else
        {
            Application.LoadLevel(val);
        }
    }

    public void Quit()
    {
        MnDebug.Log("Quit");
        Application.Quit();
    }

    IEnumerator LoadLevelAsync(int val)
    {
        asyncLoad   = Application.LoadLevelAsync(val);
        // While activation is held, Unity reports progress up to 0.9 only, which the loop below
        // relies on.
        asyncLoad.allowSceneActivation  = false;
        progress    = 0f;

        // The loop ends when the rounded progress reaches 100, which with the 0.1 added in
        // UpdateProgress happens once asyncLoad.progress reaches 0.9.
        while (progress < 100f)
        {
            UpdateProgress(asyncLoad.progress);
            yield return new WaitForEndOfFrame();
        }

        asyncLoad.allowSceneActivation  = true;
        yield return asyncLoad;
    }

    IEnumerator LoadLevelAsync(string val)
    {
        asyncLoad   = Application.LoadLevelAsync(val);
        asyncLoad.allowSceneActivation  = false;
        progress    = 0f;

        while (progress < 100f)
        {
            UpdateProgress(asyncLoad.progress);
            yield return new WaitForEndOfFrame();
        }

        asyncLoad.allowSceneActivation  = true;
        yield return asyncLoad;
    }

    #endregion

    //progress bars
    void UpdateProgress(float value)
    {
        // The 0.1 offset maps the 0 to 0.9 range of a held load onto 0.1 to 1.0; a raw 0.45 shows
        // as %55 and fills 55% of the sprite.
        value   += 0.1f;
        progress    = Mathf.RoundToInt(value * 100);
        label.text  = "%" + progress.ToString ();
        sprite.fillAmount   = value;
    }

    void OnLevelWasLoaded(int level)
    {
        Debug.Log("OnLevelWasLoaded: " + level);
        
        SetLoadingScreen(false);
    }

    public void SetLoadingScreen(bool isActive)
    { 
        // Clears any game pause first, which sets the time scale back to 1 during and after
        // loading.
        MnApplication.OnGamePause(false);
        uiLoading.SetActive(isActive);
        // Resets the bar; because of the offset it starts at %10 rather than %0.
        UpdateProgress(0);
        onLoadingScreen(isActive);
    }
}
