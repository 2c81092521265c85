using UnityEngine;

/// <summary>
/// The parts and paints a saved car wears: part slot 1 its wheel, paint slot 0 its body colour.
/// </summary>
public class BuilderData
{
    public byte[] parts;
    public Color[] paints;

    public BuilderData(SaveAssetBody save)
    {
        ArrayEx.Set<byte>(ref parts, 1, save.lastWheel, true);

        AssetColor color = Singleton<MnAssets>.ins.dbColor.GetByID(save.lastColor) as AssetColor;
        ArrayEx.Set<Color>(ref paints, 0, color.color, true);
    }
}
