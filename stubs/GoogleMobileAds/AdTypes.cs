// Stand-in for Google Mobile Ads' AdSize, AdPosition, AdFailedToLoadEventArgs and Reward.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Unlike the SDK's sizes, these carry no width or height.
    /// </summary>
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
        public static readonly AdSize MediumRectangle = new AdSize();
        public static readonly AdSize IABBanner = new AdSize();
        public static readonly AdSize Leaderboard = new AdSize();
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }
}
