// Stand-in for the traffic plug-in's TSTrafficSpawner: the traffic amount and refresh time the game sets.
using UnityEngine;

public class TSTrafficSpawner : MonoBehaviour
{
    public int Amount;
    public float refreshTime;
}
