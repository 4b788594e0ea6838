// Stand-in for the engine's Handheld (UnityEngine): no device here, so Vibrate only logs.
namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("Handheld.Vibrate");
        }
    }
}
