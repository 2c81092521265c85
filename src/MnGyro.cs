/*
 * Singleton tilt reader with a simulation mode: each fixed step fills curAc either from
 * calibrated, smoothed device acceleration or from the Horizontal and Vertical input axes.
 * Calibration happens at start and after each level load when autoCalibrate is set or forced.
 * Start turns simulate off, so simulation only runs once something sets it again.
 */
using UnityEngine;

public class MnGyro : Singleton<MnGyro>
{
    public bool autoCalibrate;
    public bool simulate;
    public float sens;
    public float lerpSpeed;
    public Vector3 curAc;
    Vector3 zeroAc;
    Vector3 smtAc;

    void Start()
    {
        ResetAxes(false);
        simulate = false;
    }

    void OnLevelWasLoaded(int level)
    {
        ResetAxes(false);
    }

    public void ResetAxes(bool forceCalib)
    {
        if (autoCalibrate || forceCalib)
        {
            zeroAc  = Input.acceleration;
            smtAc   = Vector3.zero;
        }
    }

    void FixedUpdate()
    {
        if (!simulate) {
            Gyro();    
        } else {
            Simulate();
        }        
    }

    void Gyro()
    {
        smtAc = Vector3.Lerp(smtAc, Input.acceleration - zeroAc, Time.deltaTime * lerpSpeed);

        // Readings with squared length under 0.005, a length of about 0.07, snap to zero so small
        // jitter is not blown up to full length by the normalize below.
        if (smtAc.sqrMagnitude < 0.005f)
        {
            smtAc = Vector3.zero;
        }

        curAc = smtAc * sens;
        // Normalize makes any nonzero vector unit length, so a positive sens does not change the
        // result; a zero vector stays zero.
        curAc.Normalize();
    }

    void Simulate()
    {
        // Simulation leaves curAc.z as it was.
        curAc.x = Input.GetAxis("Horizontal");
        curAc.y = Input.GetAxis("Vertical");
    }

    public void SetHorizontal(float val)
    {
        curAc.x = val;
    }

    void OnDisable()
    {
        curAc = Vector3.zero;
    }
}
