/*
 * Shows or hides the store UI and the all-vehicles offer UI, each from its own bool argument.
 */
using UnityEngine;

public class MnStore : Singleton<MnStore> {
    public GameObject uiStore;
    public GameObject uiAllVehicles;

    public void UiStore(bool value) {
        uiStore.SetActive(value);
    }

    public void UiAllVehicles(bool value) {
        uiAllVehicles.SetActive(value);
    }
}
