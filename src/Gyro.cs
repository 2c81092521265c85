/*
 * Turns device acceleration into a smoothed tilt in curAc. ResetAxes stores the current reading as
 * the zero point when autoCalibrate is set or calibration is forced, at start and after each level
 * load. Each fixed step lerps toward the offset reading, scales by sens and clamps each axis to
 * [-1, 1].
 */
using UnityEngine;

public class Gyro : MonoBehaviour {
    public float sens = 1;
    public float lerpSpeed = 10;
    public bool autoCalibrate;
    public Vector3 curAc;
    Vector3 zeroAc;
    Vector3 smtAc;

    void Start()
    {
        ResetAxes(false);
    }

    void OnLevelWasLoaded(int level)
    {
        ResetAxes(false);
    }

    public void ResetAxes(bool forceCalib)
    {
        if (autoCalibrate || forceCalib)
        {
            zeroAc = Input.acceleration;
            smtAc   = Vector3.zero;
        }
    }

    void FixedUpdate()
    {
        Gyros();
    }

    void Gyros()
    {
        // In FixedUpdate deltaTime is the fixed step, so with lerpSpeed 10 and a 0.02 s step each
        // update moves 20% of the way to the new reading.
        smtAc = Vector3.Lerp(smtAc, Input.acceleration - zeroAc, Time.deltaTime * lerpSpeed);
        curAc = smtAc * sens;
        curAc.x = Mathf.Clamp(curAc.x, -1, 1);
        curAc.y = Mathf.Clamp(curAc.y, -1, 1);
        curAc.z = Mathf.Clamp(curAc.z, -1, 1);
    }

    void OnDisable()
    {
        curAc = Vector3.zero;
    }
}
