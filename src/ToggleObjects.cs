using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An on/off switch that shows on or off by its status. A tap flips it and runs onChange.
/// </summary>
public class ToggleObjects : MonoBehaviour
{
    public bool status;
    public GameObject on;
    public GameObject off;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    public void SetStatus(bool value)
    {
        status = value;
        on.SetActive(value);
        off.SetActive(!value);
    }

    public void Toggle()
    {
        SetStatus(!status);
        EventDelegate.Execute(onChange);
    }
}
