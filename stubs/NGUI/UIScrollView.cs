// Stand-in for NGUI's UIScrollView: a list whose scroll offset the game resets.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    // How far the list is scrolled; the stand-in draws nothing, so only ResetPosition changes it.
    public float offset;

    public void ResetPosition()
    {
        offset = 0f;
    }
}
