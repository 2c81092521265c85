// Stand-in for Unity's Random: Range and value over one shared System.Random.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        // 0..1, both ends included.
        public static float value
        {
            get { return (float)(rng.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)); }
        }

        // max is excluded; min when max <= min.
        public static int Range(int min, int max)
        {
            return max <= min ? min : rng.Next(min, max);
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }
}
