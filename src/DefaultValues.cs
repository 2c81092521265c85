public static class DefaultValues
{
    /// <summary>
    /// Base car values; PowersPanel scales each by up to 1.5 from a car's 0..1 stats.
    /// </summary>
    public static class RacingCar
    {
        public static float maxSpeed = 180;
        public static float acceleration = 10;
        public static float steerSpeed = 2;
    }
}
