using System;

/// <summary>
/// A broadcast with no listener where one is required, or with another signature.
/// </summary>
public class BroadcastException : Exception
{
    public BroadcastException(string message) : base(message)
    {
    }
}
