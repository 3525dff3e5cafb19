// Stand-in for the Unity engine: the Java bridge; there is no device, so every call does nothing and returns default(T),
// and a Java object asked for (such as the player's currentActivity) is an empty one that takes calls the same way.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) => default;
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) => default;
		public T Get<T>(string fieldName) => Field<T>();
		public T GetStatic<T>(string fieldName) => Field<T>();
		static T Field<T>() => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default;
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
