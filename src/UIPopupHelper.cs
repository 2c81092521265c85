using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A choice list: value is the chosen entry. The player's pick runs onChange; Set only shows a
/// value.
/// </summary>
public class UIPopupHelper : MonoBehaviour
{
    public string value;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    public void Set(string value)
    {
        this.value = value;
    }

    public void Select(string value)
    {
        Set(value);
        EventDelegate.Execute(onChange);
    }
}
