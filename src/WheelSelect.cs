using UnityEngine;

/// <summary>
/// The garage's wheel list: one lock mark per wheel of MnAssets.dbWheel, in the same order.
/// </summary>
public class WheelSelect : MonoBehaviour
{
    public GameObject[] locks;

    /// <summary>
    /// A wheel is locked unless it is free or the current car owns it.
    /// </summary>
    public void UpdateButtons()
    {
        AssetMainM[] assets = Singleton<MnAssets>.ins.dbWheel.assets;
        SaveAssetBody save = Singleton<MnAssets>.ins.saveAssetBodyCur;

        for (int i = 0; i < locks.Length; i++)
        {
            AssetWheel wheel = assets[i] as AssetWheel;
            locks[i].SetActive(wheel.price != 0 && !ArrayEx.Get<bool>(save.wheels, wheel.id));
        }
    }

    public void SelectWheel(byte id)
    {
        Singleton<MnGarageUI>.ins.SelectWheel(id);
    }
}
