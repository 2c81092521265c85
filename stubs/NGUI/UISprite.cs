// Stand-in for NGUI's UISprite: holds the fill amount and colour the game sets.
public class UISprite : UIWidget
{
    public float fillAmount = 1f;
}
