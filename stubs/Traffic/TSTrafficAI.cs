// Stand-in for the traffic plug-in's TSTrafficAI: each physics step hands its steering, brake and throttle to the driven body.
using System;
using UnityEngine;

public class TSTrafficAI : MonoBehaviour
{
    public delegate void OnUpdateAIDelegate(float steering, float brake, float throttle, bool isUpSideDown);
    public delegate void GetCarSpeedDelegate(out float speed);

    public OnUpdateAIDelegate OnUpdateAI;
    public GetCarSpeedDelegate UpdateCarSpeed;

    // The AI's current controls, set in the scene.
    public float steering;
    public float brake;
    public float throttle;

    // The speed last reported through UpdateCarSpeed.
    private float currentSpeed;

    void FixedUpdate()
    {
        if (UpdateCarSpeed != null)
        {
            UpdateCarSpeed(out currentSpeed);
        }

        if (OnUpdateAI != null)
        {
            OnUpdateAI(steering, brake, throttle, IsUpSideDown());
        }
    }

    // The body's up axis points down: with Unity's Euler order its height is cos(x) * cos(z).
    private bool IsUpSideDown()
    {
        Vector3 angles = transform.rotation.eulerAngles;
        double toRad = Math.PI / 180.0;
        return Math.Cos(angles.x * toRad) * Math.Cos(angles.z * toRad) < 0;
    }
}
