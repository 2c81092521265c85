/*
 * Extension that gives a transform zero local position and rotation and unit local scale.
 */
using UnityEngine;

public static class TransformExtensions {
    public static void Reset(this Transform trans) {
        trans.localPosition = Vector3.zero;
        trans.localEulerAngles = Vector3.zero;
        trans.localScale = Vector3.one;
    }
}
