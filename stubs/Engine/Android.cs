// Stands in for the engine's Android JNI bridge (UnityEngine: AndroidJavaObject, AndroidJavaClass,
// AndroidJavaProxy, AndroidJNI, AndroidJNIHelper, jvalue). There is no Java side: calls go to the
// Answer hook a test may set, else return default (a Java object result is a blank object).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Test hook: (class name, member, arguments) → result. Null: every call answers default.</summary>
        public static Func<string, string, object[], object> Answer;
        internal readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        T Ask<T>(string member, object[] args)
        {
            var r = Answer?.Invoke(className, member, args);
            if (r is T t) return t;
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + member) : default;
        }
        public void Call(string methodName, params object[] args) => Ask<object>(methodName, args);
        public T Call<T>(string methodName, params object[] args) => Ask<T>(methodName, args);
        public void CallStatic(string methodName, params object[] args) => Ask<object>(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Ask<T>(methodName, args);
        public T Get<T>(string fieldName) => Ask<T>(fieldName, new object[0]);
        public T GetStatic<T>(string fieldName) => Ask<T>(fieldName, new object[0]);
        public IntPtr GetRawClass() => IntPtr.Zero;
        public IntPtr GetRawObject() => IntPtr.Zero;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
    }

#pragma warning disable CS8981 // the engine's own lower-case name
    public struct jvalue { public IntPtr l; }
#pragma warning restore CS8981

    public static class AndroidJNIHelper
    {
        public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature) => IntPtr.Zero;
        public static jvalue[] CreateJNIArgArray(object[] args) => new jvalue[args?.Length ?? 0];
    }

    public static class AndroidJNI
    {
        public static string CallStringMethod(IntPtr obj, IntPtr methodID, jvalue[] args) => null;
    }
}
