using UnityEngine;

/// <summary>
/// A paint of MnAssets.dbColor; price 0 is free.
/// </summary>
public class AssetColor : AssetMainM
{
    public Color color;
    public int price;
}
