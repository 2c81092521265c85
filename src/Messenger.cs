using System.Collections.Generic;
using System;

public static class Messenger
{
	/// <summary>
	/// Holds the same dictionary object as MessengerInternal, so both see the same listeners.
	/// </summary>
	private static Dictionary<string, Delegate> eventTable = MessengerInternal.eventTable;

	public static void AddListener(string eventType, Callback handler)
	{
		MessengerInternal.OnListenerAdding(eventType, handler);
		// The indexer read throws if the key is absent, so the key must exist by this point.
		eventTable[eventType] = (Callback)eventTable[eventType] + handler;
	}

	public static void RemoveListener(string eventType, Callback handler)
	{
		MessengerInternal.OnListenerRemoving(eventType, handler);
		eventTable[eventType] = (Callback)eventTable[eventType] - handler;
		MessengerInternal.OnListenerRemoved(eventType);
	}

	public static void Broadcast(string eventType)
	{
		Broadcast(eventType, MessengerInternal.DEFAULT_MODE);
	}

	public static void Broadcast(string eventType, MessengerMode mode) 
	{
		MessengerInternal.OnBroadcasting(eventType, mode);
		Delegate del;
		// An unregistered event type does nothing. A stored delegate of another signature falls to
		// the throw below.
		if (eventTable.TryGetValue(eventType, out del))
		{
            Callback callback = del as Callback;
			if(callback!=null)
			{
				callback();
			}
			else
			{
// event type has been registered but doesn't match the signature of the broadcaster
// you might be in the wrong scene or something else may be wrong
                throw MessengerInternal.CreateBroadcastSignatureException(eventType);
            }
		}
	}

}
