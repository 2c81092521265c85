// Stand-in for NGUI's UI2DSprite: holds the Unity sprite the game shows.
using UnityEngine;

public class UI2DSprite : UIWidget
{
    public Sprite sprite2D;
}
