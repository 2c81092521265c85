/*
 * Sets how far the object sits behind its parent; a value of 3 puts it at local z = -3.
 */
using UnityEngine;

public class SolidCam : MonoBehaviour
{

	public void SetDistance (float value)
	{
		Vector3 pos = transform.localPosition;
		pos.z = -value;
		transform.localPosition = pos;
	}
}
