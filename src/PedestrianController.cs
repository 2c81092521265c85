/*
 * Lets traffic AI drive a walking character. Start hooks the TSTrafficAI callbacks, and OnAIUpdate
 * turns throttle, brake and steering into a speed and a direction. Update passes those values to
 * Locomotion.
 */
using UnityEngine;

public class PedestrianController : MonoBehaviour
{
	protected Animator animator;

	float speed = 0.0f;

	public float direction = 0.0f;

	Locomotion locomotion;

	Rigidbody body;

	void Start ()
	{		
		body = GetComponent<Rigidbody> ();

		animator = GetComponent<Animator> ();

		locomotion = new Locomotion (animator);		
		TSTrafficAI traffic = GetComponent<TSTrafficAI> ();
		traffic.OnUpdateAI = new TSTrafficAI.OnUpdateAIDelegate (OnAIUpdate);
		traffic.UpdateCarSpeed = new TSTrafficAI.GetCarSpeedDelegate (UpdateSpeed);
	}

	void UpdateSpeed (out float carSpeed)
	{
		// Reports the walking speed, whatever the direction.
		carSpeed = body.velocity.magnitude;
	}

	void OnAIUpdate (float steering, float brake, float throttle, bool isUpSideDown)
	{
		// Net throttle is clamped to 0..1; throttle 0.8 with brake 1 gives 0, so braking only
		// stops the walker and never reverses it.
		speed = Mathf.Clamp01 (throttle - brake);		
		direction = steering;
	}

	void Update ()
	{
		if (animator) {
			// Reapplies the rotation freeze whenever something has changed it, which keeps the
			// body upright.
			if(body.constraints != (RigidbodyConstraints.FreezeRotationX
                               | RigidbodyConstraints.FreezeRotationY
                               | RigidbodyConstraints.FreezeRotationZ)){
				body.constraints = RigidbodyConstraints.FreezeRotationX
                               | RigidbodyConstraints.FreezeRotationY
                               | RigidbodyConstraints.FreezeRotationZ;
			}
			// Steering is scaled to degrees, so full steering of 1 gives 45.
			locomotion.Do(speed, 45.0f* direction );
		}	
	}
}
