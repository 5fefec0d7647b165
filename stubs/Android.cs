// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): there is no Java here. Each object
// keeps the calls made on it, a call that returns an object returns one named after the method and holding its
// arguments, and a static field is its qualified name (a string) or one kept object, so that a caller can read
// what an intent carried and what the current activity was asked to start.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public static readonly Dictionary<string, AndroidJavaObject> statics = new Dictionary<string, AndroidJavaObject>();
		public readonly string className;
		public readonly object[] args;
		public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			this.args = args;
		}

		public void Call(string methodName, params object[] args) => calls.Add((methodName, args));

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(methodName, args) : default;
		}

		public T CallStatic<T>(string methodName, params object[] args) => Call<T>(methodName, args);

		public T GetStatic<T>(string fieldName)
		{
			var key = className + "." + fieldName;
			if (typeof(T) == typeof(string)) return (T)(object)key;
			if (!statics.TryGetValue(key, out var value)) statics[key] = value = new AndroidJavaObject(key);
			return (T)(object)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
