// Stands in for the Android Java bridge (never reached on this desktop player: calls do nothing and reads give default) and the UnityEngine.Assertions namespace.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected AndroidJavaObject() { }

		public void Call(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) => default;
		public T GetStatic<T>(string fieldName) => default;
		public IntPtr GetRawObject() => IntPtr.Zero;
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}

namespace UnityEngine.Assertions
{
	// Only the namespace is imported by src; no assertion is called.
	public static class Assert { }
}
