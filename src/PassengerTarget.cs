/*
 * Publishes the transform of the most recently awakened instance as a shared static target.
 */
using UnityEngine;

public class PassengerTarget : MonoBehaviour
{

	public static Transform target;

	void Awake ()
	{
		target = transform;
	}

}
