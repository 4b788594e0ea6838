// Stand-in for the engine's Random (UnityEngine): Range with the int max exclusive, the float max inclusive.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random s_Rand = new System.Random();

        public static int Range(int min, int max) => max <= min ? min : s_Rand.Next(min, max);
        public static float Range(float min, float max) => min + (float)s_Rand.NextDouble() * (max - min);
        public static float value => (float)s_Rand.NextDouble();
    }
}
