// Stand-in for the engine's AndroidJavaProxy (UnityEngine): a C# object that implements a Java interface.
// Java calls Invoke, which calls the C# method of that name; off-device nothing calls it.
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaProxy
    {
        public readonly AndroidJavaClass javaInterface;

        public AndroidJavaProxy(string javaInterface) : this(new AndroidJavaClass(javaInterface))
        {
        }

        public AndroidJavaProxy(AndroidJavaClass javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object result = m?.Invoke(this, args);
            return result as AndroidJavaObject;
        }
    }
}
