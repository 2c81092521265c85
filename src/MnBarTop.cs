using UnityEngine;

/// <summary>
/// The top bar; PanelsAlpha fades it with the garage panel.
/// </summary>
public class MnBarTop : Singleton<MnBarTop>
{
    public TweenAlpha tweenAlpha;
    public GameObject garageButton;

    public void SetGarageButton(bool value)
    {
        garageButton.SetActive(value);
    }
}
