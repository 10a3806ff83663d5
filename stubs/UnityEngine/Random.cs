// Stand-in for the Unity engine: Random, seeded by InitState so that runs can be repeated.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random source = new System.Random();

        public static void InitState(int seed) => source = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? source.Next(minInclusive, maxExclusive) : minInclusive;

        /// <summary>
        /// The maximum is never returned here, since NextDouble stays below one, while Unity's
        /// float Range can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);

        public static Vector2 insideUnitCircle
        {
            get
            {
                var angle = Range(0f, 2f * MathF.PI);
                var radius = MathF.Sqrt(Range(0f, 1f));
                return new Vector2(MathF.Cos(angle) * radius, MathF.Sin(angle) * radius);
            }
        }

        public static Quaternion rotation
        {
            get
            {
                // Uniform over the unit quaternions (Shoemake's method).
                float u = Range(0f, 1f), v = Range(0f, 2f * MathF.PI), w = Range(0f, 2f * MathF.PI);
                float s = MathF.Sqrt(1f - u), t = MathF.Sqrt(u);
                return new Quaternion(s * MathF.Sin(v), s * MathF.Cos(v), t * MathF.Sin(w), t * MathF.Cos(w));
            }
        }
    }
}
