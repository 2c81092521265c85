// Stand-in for NGUI's UILabel: holds the text and colour the game sets.
public class UILabel : UIWidget
{
    public string text = "";
}
