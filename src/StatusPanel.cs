/*
 * Shows a car record's damage and fuel as fill bars, each tinted from colors[0] when empty toward
 * colors[1] when full.
 */
using UnityEngine;

public class StatusPanel : MonoBehaviour
{
    public UISprite[] sprites;
    public Color[] colors;

    public void Set(SaveAssetBody assetCarSave)
    {
        sprites[0].fillAmount = assetCarSave.damage;
        sprites[0].color = Color.Lerp(colors[0], colors[1], sprites[0].fillAmount);

        sprites[1].fillAmount = assetCarSave.fuel;
        sprites[1].color = Color.Lerp(colors[0], colors[1], sprites[1].fillAmount);
    }
}
