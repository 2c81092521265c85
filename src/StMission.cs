/// <summary>
/// The mission chosen before its scene loads. MnMission copies time and cash in its Awake and
/// MnScene shows the mission at id.
/// </summary>
public static class StMission
{
    public static int id;
    public static float time;
    public static int cash;
    public static int cashSecond;
}
