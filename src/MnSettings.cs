/*
 * Turns the settings UI object on or off from its bool argument.
 */
using UnityEngine;

public class MnSettings : Singleton<MnSettings> {
    public GameObject uiSettings;

    public void UiSettings(bool value) {
        uiSettings.SetActive(value);
    }
}
