/*
 * Singleton that gathers input each fixed step: in normal mode horizontal, vertical and jump come
 * from the input axes, and in gyro mode only horizontal comes from the referenced Gyro's tilt. In
 * other modes the values change only through the Set methods. SetGear also raises onSetGear.
 */
using UnityEngine;

public class MnInput : Singleton<MnInput>
{
    public float horizontal;
    public float vertical;
    public float jump;
    public int gear;
    public InputType inputType;
    public Gyro gyro;
    public System.Action onSetGear = () => { };

    void FixedUpdate()
    {
        if (inputType == InputType.normal)
        {
            horizontal  = Input.GetAxis("Horizontal");
            vertical    = Input.GetAxis("Vertical");
            jump        = Input.GetAxis("Jump");
        }

        else if (inputType == InputType.gyro)
        {
            // Vertical and jump keep their last values in gyro mode.
            horizontal = gyro.curAc.x;
        }
    }

    void OnDisable()
    {
        // Zeroing on disable keeps readers from seeing stale input.
        horizontal  = 0;
        vertical    = 0;
        jump        = 0;
    }

    public void SetHorizontal(float value)
    {
        horizontal  = value;
    }

    public void SetVertical(float value)
    {
        vertical    = value;
    }

    public void SetJump(float value)
    {
        jump    = value;
    }

    public void SetGear(int value)
    {
        gear    = value;
        onSetGear();
    }
}
