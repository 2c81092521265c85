/*
 * Binds the settings window to the player's save data. SetSaved copies the saved music, effects,
 * Facebook, camera, control, layout and quality values into the widgets on Awake, Start and every
 * OnEnable, so the window reopens showing the saved state. Each handler writes one widget value
 * back and calls Save, which refreshes scene audio and saves the player. Quality is stored only
 * after MnQuality confirms the change. A reset asks for confirmation in a popup, then wipes the
 * preferences and reloads scene 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class SettingsWindow : MonoBehaviour {
    public ToggleObjects music;
    public ToggleObjects effects;
    public ToggleObjects facebook;

    public UIPopupHelper cam;
    public UIPopupHelper control;
    public UIPopupHelper layout;
    public UIPopupHelper quality;

    void Awake() {
        SetSaved();
    }

    void Start() {
        SetSaved();
    }

    void OnEnable() {
        SetSaved();
    }

    void OnLocalize() {
    }

    void SetSaved() {
        Debug.Log("SetSaved");
        music.SetStatus(Singleton<MnPlayer>.ins.savePlayer.music);
        effects.SetStatus(Singleton<MnPlayer>.ins.savePlayer.effects);
        facebook.SetStatus(Singleton<MnPlayer>.ins.saveProfile.fbLog);

        cam.Set(Singleton<MnPlayer>.ins.savePlayer.cam);
        control.Set(Singleton<MnPlayer>.ins.savePlayer.control);
        layout.Set(Singleton<MnPlayer>.ins.savePlayer.layout);
        quality.Set(Singleton<MnPlayer>.ins.savePlayer.quality);
    }

    public void Music() {
        Singleton<MnPlayer>.ins.savePlayer.music = music.status;
        Save();
    }

    public void Effects() {
        Singleton<MnPlayer>.ins.savePlayer.effects = effects.status;
        Save();
    }

    /// <summary>
    /// The Facebook state is not written here; the toggle only calls Logout or Login according to
    /// the saved login flag.
    /// </summary>
    public void Facebook() {
        if (Singleton<MnPlayer>.ins.saveProfile.fbLog) {
            Singleton<MnFacebook>.ins.Logout();           
        }
        else {
            Singleton<MnFacebook>.ins.Login();           
        }
    }

    public void Cam() {
        Singleton<MnPlayer>.ins.savePlayer.cam = cam.value;
        Save();
    }

    public void Control() {
        Singleton<MnPlayer>.ins.savePlayer.control = control.value;
        Save();
    }

    public void Layout() {
        Singleton<MnPlayer>.ins.savePlayer.layout = layout.value;
        Save();
    }

    public void Quality() {
        // Picking the current level does nothing; otherwise the handlers are attached and the
        // change is requested, and saving waits for the callbacks.
        if (quality.value != Singleton<MnPlayer>.ins.savePlayer.quality) {
            Singleton<MnQuality>.ins.onQualityChange += OnQualityChange;
            Singleton<MnQuality>.ins.onQualityCancel += OnQualityCancel;
            Singleton<MnQuality>.ins.SetQualityLevel(Singleton<MnQuality>.ins.GetQualityLevel(quality.value));
        }
    }

    void OnQualityChange() {
        Debug.Log("QualitySet");
        // Both handlers unsubscribe from both events, so each request is answered once and
        // repeated choices don't stack subscriptions.
        Singleton<MnQuality>.ins.onQualityChange -= OnQualityChange;
        Singleton<MnQuality>.ins.onQualityCancel -= OnQualityCancel;
        PlayerPrefs.SetInt("QualitySet", 1);
        Singleton<MnPlayer>.ins.savePlayer.quality = quality.value;
        Save();
    }

    void OnQualityCancel() {
        Singleton<MnQuality>.ins.onQualityCancel -= OnQualityCancel;
        Singleton<MnQuality>.ins.onQualityChange -= OnQualityChange;
        // On cancel the popup is set back to the saved quality.
        quality.value = Singleton<MnPlayer>.ins.savePlayer.quality;
    }

    public void ResetGame() {
        List<EventDelegate> onClickOk = new List<EventDelegate>();
        // The reset runs only from the popup's OK delegate; no cancel handler is passed.
        EventDelegate.Set(onClickOk, delegate {
            ResetNow();
        });
        Singleton<MnPopup>.ins.Show(onClickOk, null);

        Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("AllSaveFilesWillRemoved");
        Singleton<MnPopup>.ins.acceptLabel.text = Localization.Get("Accept");
    }

    void ResetNow() {
        // Tagged singletons are destroyed before the reload so their in-memory state is not
        // carried into scene 1 along with the wiped prefs.
        DeleteAllSingleton();
        StPlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("ResetGame", 1);
        Application.LoadLevel(1);
    }

    public void DeleteAllSingleton() {
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Singleton");

        foreach (GameObject obj in gameObjects) {
            Destroy(obj);
        }
    }

    public void SetupAll() {
        // Scene audio may be absent, so it is null-checked before SetNow.
        if (Singleton<MnSceneAudio>.ins != null)
            Singleton<MnSceneAudio>.ins.SetNow();
    }

    public void Save() {
        SetupAll();
        Singleton<MnPlayer>.ins.Save();
    }
}
