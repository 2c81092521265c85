using System;

/// <summary>
/// A listener added or removed with a signature other than the event's.
/// </summary>
public class ListenerException : Exception
{
    public ListenerException(string message) : base(message)
    {
    }
}
