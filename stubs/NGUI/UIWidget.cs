// Stand-in for NGUI's UIWidget: the colour every drawn NGUI element carries.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}
