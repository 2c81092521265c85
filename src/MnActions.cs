/*
 * Singleton that relays two global events: Refresh raises onRefresh and logs it, and Clean raises
 * onClean.
 */
using UnityEngine;

public class MnActions : Singleton<MnActions> 
{
    #region refresh

    /// <summary>
    /// The empty delegate keeps the event invocable with no subscribers; the null check below still
    /// guards the call.
    /// </summary>
    public event System.Action onRefresh = delegate { };
    public void Refresh()
    {
        if (onRefresh == null)
        {
            return;
        }

        onRefresh();

        Debug.Log("onRefresh");
    }

    #endregion

    #region Clean

    public event System.Action onClean = delegate { };
    public void Clean()
    {
        if (onClean == null)
        {
            return;
        }

        onClean();
    }

    #endregion
}
