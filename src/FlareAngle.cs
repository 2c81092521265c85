/*
 * Fades a lens flare by how directly its forward axis faces the main camera, also in edit mode,
 * moving brightness at the flare's fadeSpeed per second.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FlareAngle : MonoBehaviour
{
    public float minDot;
    float curDot;
    public LensFlare flare;
    float targetBright;
    public float defaultBrightness = 1f;

    void Awake()
    {
        flare.brightness = 0;
    }

    void Update()
    {
        CheckVisible();
    }

    void CheckVisible()
    {
        Vector3 to  = (Camera.main.transform.position - transform.position).normalized;
        curDot  = Vector3.Dot(transform.forward, to);
        // Mathf.Lerp clamps, so a dot at or below minDot gives 0 and a camera straight ahead (dot
        // 1) gives defaultBrightness.
        targetBright    = MyMathf.Normalize(0, defaultBrightness, minDot, 1, curDot);
        flare.brightness    = Mathf.MoveTowards(flare.brightness, targetBright, Time.deltaTime * flare.fadeSpeed);
    }
}
