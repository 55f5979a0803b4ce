// Stand-in for Unity's Java bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaRunnable): there is
// no Java VM. runOnUiThread runs the runnable there and then; CallStatic keeps the call for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args)
		{
			if (methodName == "runOnUiThread") ((AndroidJavaRunnable)args[0])();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		// For the host: each static call made, in order.
		public static readonly List<(string className, string methodName, object[] args)> staticCalls = new List<(string, string, object[])>();
		private readonly string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();

		public void CallStatic(string methodName, params object[] args) => staticCalls.Add((className, methodName, args));
	}
}
