// Stand-in for the engine's AndroidJavaObject (UnityEngine): a Java object on an Android device. There is no
// device here: creating one only keeps the class name; every call into Java throws, as off-device.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
        }

        private Exception NoDevice(string member) =>
            new NotSupportedException("AndroidJavaObject " + m_ClassName + "." + member + ": needs an Android device");

        public void Call(string methodName, params object[] args) => throw NoDevice(methodName);
        public ReturnType Call<ReturnType>(string methodName, params object[] args) => throw NoDevice(methodName);
        public void CallStatic(string methodName, params object[] args) => throw NoDevice(methodName);
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => throw NoDevice(methodName);
        public FieldType Get<FieldType>(string fieldName) => throw NoDevice(fieldName);
        public void Set<FieldType>(string fieldName, FieldType val) => throw NoDevice(fieldName);
        public FieldType GetStatic<FieldType>(string fieldName) => throw NoDevice(fieldName);
        public void SetStatic<FieldType>(string fieldName, FieldType val) => throw NoDevice(fieldName);

        public void Dispose()
        {
        }
    }
}
