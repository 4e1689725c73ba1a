// Stand-in for UnityEngine.AndroidJavaClass / AndroidJavaObject: they only front the phone's side, so
// every call goes to the Phone stand-in (stubs/Phone/Phone.cs), which logs it and answers as the Java
// code would.
using System;
using System.Globalization;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal readonly string className;
		internal AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Phone.Receive(className, false, methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return As<T>(Phone.Receive(className, false, methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { Phone.Receive(className, true, methodName, args); }

		internal static T As<T>(object value)
		{
			if (value == null) return default(T);
			if (value is T) return (T)value;
			return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) { return As<T>(Phone.GetStatic(className, fieldName)); }
	}
}
