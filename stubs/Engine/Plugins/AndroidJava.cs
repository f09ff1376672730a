// Stands in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass). There is no Java VM:
// every call answers the type's default, and an AndroidJavaObject result is a new stand-in object.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }

        static ReturnType Answer<ReturnType>()
            => typeof(ReturnType) == typeof(AndroidJavaObject) ? (ReturnType)(object)new AndroidJavaObject("java.lang.Object") : default;

        public void Call(string methodName, params object[] args) { }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) => Answer<ReturnType>();
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => Answer<ReturnType>();
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
