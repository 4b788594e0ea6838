// Stand-in for the engine's MonoPInvokeCallbackAttribute (AOT): marks a static method called back from native
// code on iOS; a marker here.
using System;

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
