using System;

namespace Ixberex
{
    /// <summary>
    /// The game's random numbers, from one generator that can be seeded.
    /// </summary>
    public static class RandomHelper
    {
        private static Random m_Random = new Random();

        public static int seed
        {
            set { m_Random = new Random(value); }
        }

        /// <summary>
        /// An int in [min, max); min when max is not above min.
        /// </summary>
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return m_Random.Next(min, max);
        }

        /// <summary>
        /// A float in [min, max].
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)m_Random.NextDouble() * (max - min);
        }
    }
}
