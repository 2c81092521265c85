/*
 * Component that remaps a value from [minIn, maxIn] onto [minOut, maxOut] with clamping and stores
 * it in output.
 */
using UnityEngine;

public class NormalizeValue : MonoBehaviour
{
    public float minIn;
    public float maxIn;
    public float minOut;
    public float maxOut;
    public float output;

    public void LerpTo(float value)
    {
        output  = MyMathf.Normalize(minOut, maxOut, minIn, maxIn, value);
    }
}
