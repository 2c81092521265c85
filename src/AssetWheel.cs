/// <summary>
/// A wheel of MnAssets.dbWheel; price 0 is free.
/// </summary>
public class AssetWheel : AssetMainM
{
    public int price;
}
