// Stand-in for the traffic plug-in's TrafficOptimizer: marks the root of a traffic car.
using UnityEngine;

public class TrafficOptimizer : MonoBehaviour
{
}
