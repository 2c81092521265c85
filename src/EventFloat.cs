using System;
using UnityEngine.Events;

/// <summary>
/// A UnityEvent with one float, e.g. CamDistance passing its distance to SolidCam.SetDistance.
/// </summary>
[Serializable]
public class EventFloat : UnityEvent<float>
{
}
