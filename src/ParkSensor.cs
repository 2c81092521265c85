/*
 * Drives a parking-sensor tone from raycasts. Each physics step it finds the nearest hit among the
 * front sensor transforms and among the back ones, capped at distanceNormal. When the nearer side
 * is within distanceAlarm, it switches the audio pitch to pitchAlarm.
 */
using UnityEngine;

public class ParkSensor : MonoBehaviour
{
	private float distanceSensor;
	private float distanceFront;
	private float distanceBack;
	public float distanceNormal = 5f;
	public float distanceAlarm = 2.5f;
	public float pitchNormal = 1f;
	public float pitchAlarm = 1.2f;
	[HideInInspector]
	public float ratioFront;
	[HideInInspector]
	public float ratioBack;
	public LayerMask mask;
	public Transform[] front;
	public Transform[] back;

	public AudioSource parkSensor;

	private void FixedUpdate ()
	{
		distanceFront = GetMinimum (front);		
		// Gives 0 at or inside distanceAlarm and 1 at distanceNormal; with the defaults a distance
		// of 3.75 gives 0.5.
		ratioFront = Mathf.InverseLerp (distanceAlarm, distanceNormal, distanceFront);

		distanceBack = GetMinimum (back);
		ratioBack = Mathf.InverseLerp (distanceAlarm, distanceNormal, distanceBack);

		distanceSensor = distanceFront;

		if (distanceFront > distanceBack) {
			distanceSensor = distanceBack;
		}

		if (distanceSensor > distanceAlarm) {
			parkSensor.pitch = pitchNormal;
		} else {
			parkSensor.pitch = pitchAlarm;
		}
	}

	public float GetMinimum (Transform[] points)
	{
		// Starts at distanceNormal, so an empty array or no hits reports nothing near.
		float min = distanceNormal;
		for (int i = 0; i < points.Length; i++) {
			float dis = GetDistance (points [i]);
			if (min > dis) {
				min = dis;
			}
		}
		return min;
	}

	public float GetDistance (Transform point)
	{
		RaycastHit hit;
		// Rays run along each sensor's forward axis and only hit layers in mask.
		if (Physics.Raycast (point.position, point.forward, out hit, distanceNormal, mask)) {
			return hit.distance;
		}
		return distanceNormal;
	}


}
