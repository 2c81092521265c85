using UnityEngine;

/// <summary>
/// The acceleration this object feels in its own axes, worked out from how its position moves and
/// smoothed; SpeedEffect reads it.
/// </summary>
public class TransformEx : MonoBehaviour
{
    public float smooth = 5;

    [HideInInspector]
    public Vector3 localAccelerationSmooth;

    Vector3 lastPosition;
    Vector3 lastVelocity;

    void OnEnable()
    {
        lastPosition = transform.position;
        lastVelocity = Vector3.zero;
    }

    void FixedUpdate()
    {
        // With time stopped there is no step to measure.
        if (Time.deltaTime == 0)
        {
            return;
        }

        Vector3 velocity = (transform.position - lastPosition) / Time.deltaTime;
        Vector3 acceleration = (velocity - lastVelocity) / Time.deltaTime;
        lastPosition = transform.position;
        lastVelocity = velocity;

        Vector3 localAcceleration = transform.InverseTransformDirection(acceleration);
        localAccelerationSmooth = Vector3.Lerp(localAccelerationSmooth, localAcceleration, smooth * Time.deltaTime);
    }
}
