/*
 * Keeps a camera out of geometry in two steps. FixedUpdate casts a ray forward from each dirs
 * transform and stores the nearest hit distance, and Update slides the camera along its local z
 * axis based on that distance.
 */
using UnityEngine;

public class CameraCollision : MonoBehaviour 
{
    public float moveSpeed = 2f, rayDistance = 5f, minDistance = 1f;
    public float curDistance;
    public LayerMask mask;
    public Transform[] dirs;

    private void FixedUpdate()
    {
        // The result stays at rayDistance when no ray hits or dirs is empty, so the camera drifts
        // back toward its local origin.
        curDistance = GetMinimum(dirs);
    }

    private void Update()
    {
        // With minDistance 1, clearance below 1 pushes the camera forward, clearance above 1.5
        // pulls it back, and anything in between leaves it still so it does not jitter.
        if (curDistance < minDistance)
        {
            transform.localPosition += new Vector3(0f, 0f, Time.deltaTime * moveSpeed * 2f);
        }
        else if (curDistance > minDistance * 1.5f)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, Vector3.zero, Time.deltaTime * moveSpeed);
        }
    }

    public float GetMinimum(Transform[] points)
    {
        float minimum = rayDistance;

        foreach (Transform point in points)
        {
            float temp = GetDistance(point);

            if (minimum > temp)
                minimum = temp;
        }

        return minimum;
    }

    public float GetDistance(Transform point)
    {
        RaycastHit hit;
        if (Physics.Raycast(point.position, point.forward, out hit, rayDistance, mask))
        {
            return hit.distance;
        }

        return rayDistance;
    }
}
