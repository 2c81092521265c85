using UnityEngine;

/// <summary>
/// Turns this object toward the angles last set, easing a little each frame (the garage camera).
/// </summary>
public class RotateTarget : MonoBehaviour
{
    public float speed = 2;

    Vector3 target;

    void Awake()
    {
        target = transform.localEulerAngles;
    }

    public void SetAngle(Vector3 angles)
    {
        target = angles;
    }

    void Update()
    {
        transform.localEulerAngles = MyVector3.LerpAngle(transform.localEulerAngles, target, speed * Time.deltaTime);
    }
}
