// Stand-in for the engine's Random (UnityEngine): Range (int max exclusive, float max inclusive) and value.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Rand = new System.Random();

        public static void InitState(int seed) { s_Rand = new System.Random(seed); }
        public static int Range(int min, int max) => max <= min ? min : s_Rand.Next(min, max);
        public static float Range(float min, float max) => min + (float)s_Rand.NextDouble() * (max - min);
        public static float value => (float)s_Rand.NextDouble();
        public static Vector2 insideUnitCircle
        {
            get { float a = Range(0f, Mathf.PI * 2f), r = Mathf.Sqrt(value); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); }
        }
    }
}
