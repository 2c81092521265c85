/*
 * Steps along a fixed route of waypoint transforms. Start hides all of them and shows only the
 * current one, and NextPoint hides it and shows the next, until the last point is reached.
 */
using System;
using UnityEngine;

public class MnGPS : Singleton<MnGPS>
{
	public Transform[] points;

	[NonSerialized]
	public Transform curPoint;

	[NonSerialized]
	public Transform gpsArrow;

	int pointNo;

	void Start ()
	{
		for (int i = 0; i < points.Length; i++) {
			points [i].gameObject.SetActive (false);
		}
		UpdateCurPoint ();
	}

	public void NextPoint ()
	{
		// Stops at the last index, so further calls leave the final point active.
		if (points.Length > (pointNo + 1)) {
			points [pointNo].gameObject.SetActive (false);
			pointNo++;
			UpdateCurPoint ();
		}

	}

	void UpdateCurPoint ()
	{
		curPoint = points [pointNo];
		curPoint.gameObject.SetActive (true);
	}

}
