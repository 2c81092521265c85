/*
 * Per-axis Euler-angle forms of Mathf.LerpAngle and Mathf.SmoothDampAngle, so x, y and z each take
 * the shorter way around 360 degrees.
 */
using UnityEngine;

public static class MyVector3
{
    public static Vector3 LerpAngle(Vector3 from, Vector3 to, float t)
    {
        from.x  = Mathf.LerpAngle(from.x, to.x, t);
        from.y = Mathf.LerpAngle(from.y, to.y, t);
        from.z  = Mathf.LerpAngle(from.z, to.z, t);

        return from;
    }

    public static Vector3 SmoothDampAngle(Vector3 current, Vector3 target, ref Vector3 vel, float t)
    {
        // vel holds the per-axis velocity between calls and must be the same variable every frame
        // for the damping to stay smooth.
        current.x   = Mathf.SmoothDampAngle(current.x, target.x, ref vel.x, t);
        current.y   = Mathf.SmoothDampAngle(current.y, target.y, ref vel.y, t);
        current.z   = Mathf.SmoothDampAngle(current.z, target.z, ref vel.z, t);

        return current;
    }
}
