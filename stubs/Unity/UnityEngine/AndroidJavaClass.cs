// Stand-in for the engine's AndroidJavaClass (UnityEngine): a Java class on a device (see AndroidJavaObject).
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
