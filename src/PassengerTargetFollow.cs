/*
 * Turns a passenger toward PassengerTarget.target every frame, and hides it once it enters a
 * trigger named PassengerTarget.
 */
using UnityEngine;

public class PassengerTargetFollow : MonoBehaviour
{
	private Vector3 pos;

	void Update ()
	{
		pos = PassengerTarget.target.position;
		// Keeps its own height, so it turns only around the vertical axis.
		pos.y = transform.position.y;
		transform.LookAt (pos);
	}

	void OnTriggerEnter (Collider other)
	{		
		if (other.name == "PassengerTarget") {			
			Disable ();	
		}	
	}

	public void Disable ()
	{
		gameObject.SetActive (false);
		enabled = false;
	}

	public void Walk ()
	{		
		Debug.Log ("Walk");
		enabled = true;
		GetComponent<Animator> ().SetFloat ("Speed", UnityEngine.Random.Range (0.75f, 1.0f));				
	}

}
