// Stand-in for the engine's Java bridge (AndroidJavaClass, AndroidJavaObject, AndroidJNI) with no
// JVM: every call returns a default value (an empty Java object, an empty string, or zero).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		static T Default<T>()
		{
			if (typeof(T) == typeof(string)) return (T)(object)"";
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return (T)(object)new AndroidJavaObject("java.lang.Object");
			return default(T);
		}
		public void Call(string method, params object[] args) { }
		public T Call<T>(string method, params object[] args) { return Default<T>(); }
		public T CallStatic<T>(string method, params object[] args) { return Default<T>(); }
		public T Get<T>(string field) { return Default<T>(); }
		public T GetStatic<T>(string field) { return Default<T>(); }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
	public static class AndroidJNI
	{
		public static IntPtr FindClass(string name) { return IntPtr.Zero; }
		public static IntPtr GetStaticFieldID(IntPtr cls, string name, string sig) { return IntPtr.Zero; }
		public static int GetStaticIntField(IntPtr cls, IntPtr field) { return 0; }
	}
}
