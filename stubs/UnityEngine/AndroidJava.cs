// Stand-in for Unity's AndroidJavaObject, AndroidJavaClass and AndroidJNI: there is no Android activity here and
// the platform is never Android, so these are never reached; every call throws.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { throw AndroidOnly(); }

        public void Call(string methodName, params object[] args) { throw AndroidOnly(); }
        public T Call<T>(string methodName, params object[] args) { throw AndroidOnly(); }
        public T GetStatic<T>(string fieldName) { throw AndroidOnly(); }

        internal static Exception AndroidOnly() { return new NotSupportedException("Android only"); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() { throw AndroidJavaObject.AndroidOnly(); }
    }
}
