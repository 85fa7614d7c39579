// Stand-in for the Unity engine (UnityEngine.Random): a seeded System.Random underneath.
namespace UnityEngine {
    public static class Random {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) => rng = new System.Random(seed);

        public static float value => (float)rng.NextDouble();

        // Max exclusive; with max < min a value in (max, min], as Unity.
        public static int Range(int minInclusive, int maxExclusive) {
            if (minInclusive == maxExclusive)
                return minInclusive;
            return minInclusive < maxExclusive ? rng.Next(minInclusive, maxExclusive) : rng.Next(maxExclusive + 1, minInclusive + 1);
        }

        public static float Range(float minInclusive, float maxInclusive) {
            return minInclusive + (maxInclusive - minInclusive) * (float)rng.NextDouble();
        }
    }
}
