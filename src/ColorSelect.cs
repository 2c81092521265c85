using UnityEngine;

/// <summary>
/// The garage's paint list: one lock mark per paint of MnAssets.dbColor, in the same order.
/// </summary>
public class ColorSelect : MonoBehaviour
{
    public GameObject[] locks;

    /// <summary>
    /// A paint is locked unless it is free or the current car owns it.
    /// </summary>
    public void UpdateButtons()
    {
        AssetMainM[] assets = Singleton<MnAssets>.ins.dbColor.assets;
        SaveAssetBody save = Singleton<MnAssets>.ins.saveAssetBodyCur;

        for (int i = 0; i < locks.Length; i++)
        {
            AssetColor color = assets[i] as AssetColor;
            locks[i].SetActive(color.price != 0 && !ArrayEx.Get<bool>(save.paints, color.id));
        }
    }

    public void SelectColor(byte id)
    {
        Singleton<MnGarageUI>.ins.SelectColor(id);
    }
}
