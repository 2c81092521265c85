using UnityEngine;

/// <summary>
/// On a car: isMine marks the player's own car; parkSensor feeds SensorUI.
/// </summary>
public class EffectsBody : MonoBehaviour
{
    public bool isMine;
    public ParkSensor parkSensor;
}
