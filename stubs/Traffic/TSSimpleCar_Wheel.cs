// Stand-in for the traffic plug-in's TSSimpleCar_Wheel: a wheel's compression and the anti-roll force put on it.
using UnityEngine;

public class TSSimpleCar_Wheel : MonoBehaviour
{
    public float compression;
    public float AntiRollBarForce;
}
