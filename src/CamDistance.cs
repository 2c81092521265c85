/*
 * Each LateUpdate, raycasts from origin toward target for at most distance on the mask layers. It
 * reports the hit distance, or the full distance when nothing is hit.
 */
using UnityEngine;

public class CamDistance : MonoBehaviour {
    public Transform origin;
    public Transform target;
    public float distance;
    public LayerMask mask;
    public EventFloat setDistance;

    void LateUpdate() {
        RaycastHit hit;
        Physics.Raycast(origin.position, target.position - origin.position, out hit, distance, mask);
        if (hit.transform == null)
            hit.distance = distance;

        setDistance.Invoke(hit.distance);
    }
}
