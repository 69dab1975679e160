// Stand-in for UnityEngine.AndroidJavaObject: never reached off Android; every call returns default.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public void Call(string methodName, params object[] args)
		{
		}

		/// <summary>
		/// Here this returns default(T) without any Java call, unlike Unity on Android, which
		/// returns the Java method's result.
		/// </summary>
		public T Call<T>(string methodName, params object[] args)
		{
			return default(T);
		}

		public void CallStatic(string methodName, params object[] args)
		{
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return default(T);
		}

		public void Dispose()
		{
		}
	}
}
