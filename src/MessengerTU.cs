using System.Collections.Generic;
using System;

/// <summary>
/// Messenger for events with two arguments, e.g. LayoutSetup's ("Control", "Gyro", true).
/// </summary>
public static class Messenger<T, U>
{
    /// <summary>
    /// The same dictionary object as MessengerInternal's, shared with Messenger.
    /// </summary>
    private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

    public static void AddListener(string eventType, Callback<T, U> handler)
    {
        MessengerInternal.OnListenerAdding(eventType, handler);
        eventTable[eventType] = (Callback<T, U>)eventTable[eventType] + handler;
    }

    public static void RemoveListener(string eventType, Callback<T, U> handler)
    {
        MessengerInternal.OnListenerRemoving(eventType, handler);
        eventTable[eventType] = (Callback<T, U>)eventTable[eventType] - handler;
        MessengerInternal.OnListenerRemoved(eventType);
    }

    public static void Broadcast(string eventType, T arg1, U arg2)
    {
        Broadcast(eventType, arg1, arg2, MessengerInternal.DEFAULT_MODE);
    }

    public static void Broadcast(string eventType, T arg1, U arg2, MessengerMode mode)
    {
        MessengerInternal.OnBroadcasting(eventType, mode);
        Delegate del;
        // An unregistered event type does nothing; a stored delegate of another signature throws.
        if (eventTable.TryGetValue(eventType, out del))
        {
            Callback<T, U> callback = del as Callback<T, U>;
            if (callback != null)
            {
                callback(arg1, arg2);
            }
            else
            {
                throw MessengerInternal.CreateBroadcastSignatureException(eventType);
            }
        }
    }
}
