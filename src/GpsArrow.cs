using UnityEngine;

/// <summary>
/// Points this transform at the current GPS target every frame.
/// </summary>
public class GpsArrow : MonoBehaviour 
{
    // Use this for initialization
    void Start () 
    {
        // Registers itself so MnGPS can reach the arrow.
        Singleton<MnGPS>.ins.gpsArrow = transform;
    }
	
	// Update is called once per frame
	void Update () 
    {
        transform.LookAt(Singleton<MnGPS>.ins.curPoint);
	}
}
