using System;
using System.Collections.Generic;

/// <summary>
/// The listener table of every Messenger and the checks they share. Each event type holds one
/// delegate of one signature.
/// </summary>
public static class MessengerInternal
{
    public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    public static readonly MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

    /// <summary>
    /// Adds the event type when it is new, so the caller can read its entry.
    /// </summary>
    public static void OnListenerAdding(string eventType, Delegate listenerBeingAdded)
    {
        if (!eventTable.ContainsKey(eventType))
        {
            eventTable.Add(eventType, null);
        }

        Delegate current = eventTable[eventType];
        if (current != null && current.GetType() != listenerBeingAdded.GetType())
        {
            throw new ListenerException(string.Format("Adding a listener of type {0} to event \"{1}\", whose listeners are of type {2}.", listenerBeingAdded.GetType().Name, eventType, current.GetType().Name));
        }
    }

    public static void OnListenerRemoving(string eventType, Delegate listenerBeingRemoved)
    {
        if (!eventTable.ContainsKey(eventType))
        {
            throw new ListenerException(string.Format("Removing a listener from event \"{0}\", which has none.", eventType));
        }

        Delegate current = eventTable[eventType];
        if (current != null && current.GetType() != listenerBeingRemoved.GetType())
        {
            throw new ListenerException(string.Format("Removing a listener of type {0} from event \"{1}\", whose listeners are of type {2}.", listenerBeingRemoved.GetType().Name, eventType, current.GetType().Name));
        }
    }

    /// <summary>
    /// Drops the event type once its last listener is gone.
    /// </summary>
    public static void OnListenerRemoved(string eventType)
    {
        if (eventTable[eventType] == null)
        {
            eventTable.Remove(eventType);
        }
    }

    public static void OnBroadcasting(string eventType, MessengerMode mode)
    {
        if (mode == MessengerMode.REQUIRE_LISTENER && !eventTable.ContainsKey(eventType))
        {
            throw new BroadcastException(string.Format("Broadcasting event \"{0}\", which has no listener.", eventType));
        }
    }

    public static BroadcastException CreateBroadcastSignatureException(string eventType)
    {
        return new BroadcastException(string.Format("Broadcasting event \"{0}\" with a signature other than its listeners'.", eventType));
    }
}
