// Stand-in for the engine's Java bridge (not the engine): a device whose installed package names
// the host sets (none by default), answering the calls that list them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		// The stand-in's own: the packages installed on the device.
		public static readonly List<string> installedPackages = new List<string>();
		readonly object value;

		internal AndroidJavaObject(object value) { this.value = value; }

		public T Call<T>(string methodName, params object[] args)
		{
			switch (methodName)
			{
			case "getPackageManager": return (T)(object)new AndroidJavaObject(null);
			case "getInstalledPackages": return (T)(object)new AndroidJavaObject(new List<string>(installedPackages));
			case "size": return (T)(object)((List<string>)value).Count;
			case "get": return (T)(object)new AndroidJavaObject(((List<string>)value)[(int)args[0]]);
			}
			throw new AndroidJavaException("No method " + methodName);
		}

		public T Get<T>(string fieldName)
		{
			if (fieldName == "packageName") return (T)value;
			throw new AndroidJavaException("No field " + fieldName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			if (fieldName == "currentActivity") return (T)(object)new AndroidJavaObject(null);
			throw new AndroidJavaException("No field " + fieldName);
		}
	}

	public class AndroidJavaException : System.Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}
}
