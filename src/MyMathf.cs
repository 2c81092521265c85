/*
 * Static float helpers for remapping ranges and for angles in degrees. The Normalize overloads map
 * an input range onto an output range through Mathf.Lerp, which clamps, so inputs outside the
 * range give the end outputs.
 */
using UnityEngine;

public static class MyMathf
{
    public static float Normalize(float defOutput, float minOutput, float maxOutput, float defValue, float minInput, float maxInput, float input)
    {
        if (input == defValue)
        {
            return defOutput;
        }

        // Splits at defValue: above it, the range runs from (defValue, defOutput) to the max pair,
        // below it from the min pair to (defValue, defOutput). With outputs def 0, min -1, max 1
        // and inputs def 0, min -10, max 20, input 10 gives 0.5 and input -5 gives -0.5.
        if (input > defValue)
        {
            minInput    = defValue;
            minOutput   = defOutput;
        }
        else
        {
            maxInput    = defValue;
            maxOutput   = defOutput;
        }

        return Mathf.Lerp(minOutput, maxOutput, (input - minInput) / (maxInput - minInput));
    }

    public static float Normalize(float minOutput, float maxOutput, float minInput, float maxInput, float input)
    {
        return Mathf.Lerp(minOutput, maxOutput, (input - minInput) / (maxInput - minInput));
    }

    public static float ClampAngle(float angle, float min, float max)
    {
        // C# % keeps the sign of the dividend, so 370 becomes 10 and -370 becomes -10 before
        // clamping.
        angle   %= 360;
        return Mathf.Clamp(angle, min, max);
    }

    public static float Angle180(Vector2 center, Vector2 target)
    {
        float ang   = Vector2.Angle(Vector2.right, target - center);

        // Vector2.Angle gives 0 to 180 from the right axis; a target below the center is negated,
        // so center (0,0) and target (0,-1) give -90.
        if (center.y > target.y)
        {
            ang =  -ang;
        }

        return ang;
    }

    public static float Angle360(Vector2 center, Vector2 target)
    {
        float ang   = Vector2.Angle(Vector2.right, target - center);

        if (center.y > target.y)
        {
            // A target below the center maps to 360 minus the angle, so (0,0) to (0,-1) gives 270.
            ang = 360 - ang;
        }
        return ang;
    }

    /// <summary>
    /// Shortest rotation from prevAngle to curAngle<para></para>
    ///ex: prevAngle = 10, curAngle = 360 return -10
    /// </summary>
    public static float DeltaAngle(float prevAngle, float curAngle)
    {
        float deltaAngle  = curAngle - prevAngle;
        // One wrap is enough while both angles lie within one 0 to 360 turn; prevAngle 350 and
        // curAngle 10 give -340, plus 360 is 20.
        if (deltaAngle > 180)
        {
            deltaAngle -= 360;
        }
        else if (deltaAngle < -180)
        {
            deltaAngle += 360;
        }

        return deltaAngle;
    }
}
