// Stand-in for Unity's Random: a seeded generator (fixed seed after Reset so that runs repeat).
namespace UnityEngine
{
    public static class Random
    {
        const int DefaultSeed = 12345;
        static System.Random rng = new System.Random(DefaultSeed);

        // Between 0 and 1, both inclusive.
        public static float value { get { return (float)(rng.Next(0, 16777217) / 16777216.0); } }

        // min inclusive, max inclusive.
        public static float Range(float min, float max) { return min + (max - min) * value; }

        // min inclusive, max exclusive (min when max equals min).
        public static int Range(int min, int max)
        {
            if (max > min) return min + rng.Next(max - min);
            if (max < min) return min - rng.Next(min - max);
            return min;
        }

        internal static void Reset() { rng = new System.Random(DefaultSeed); }
    }
}
