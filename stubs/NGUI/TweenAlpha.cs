// Stand-in for NGUI's TweenAlpha: a fade between two alpha values, played forward or in reverse.
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
    public float from = 0f;
    public float to = 1f;
    // The current alpha; the stand-in reaches the end of a play at once.
    public float value;
    // True after PlayForward, false after PlayReverse.
    public bool forward;

    public void PlayForward()
    {
        forward = true;
        value = to;
    }

    public void PlayReverse()
    {
        forward = false;
        value = from;
    }
}
