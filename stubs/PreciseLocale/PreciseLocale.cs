// Stand-in for the PreciseLocale plug-in: this machine's two-letter region code.
using System.Globalization;

public static class PreciseLocale
{
    public static string GetRegion()
    {
        return RegionInfo.CurrentRegion.TwoLetterISORegionName;
    }
}
