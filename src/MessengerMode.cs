/// <summary>
/// Whether a broadcast with no listener is an error.
/// </summary>
public enum MessengerMode
{
    DONT_REQUIRE_LISTENER,
    REQUIRE_LISTENER
}
