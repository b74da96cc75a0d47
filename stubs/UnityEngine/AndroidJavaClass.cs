// Stand-in for Unity's AndroidJavaClass: records each static call to a Java plugin and answers like a device without the feature.
using System.Collections.Generic;

namespace UnityEngine {
	public class AndroidJavaClass {
		public static List<string> calls_ = new List<string>();	// recorded calls, e.g. "plugin.WebBox.setViewRect(1,2,3,4)"
		private string name_;

		public AndroidJavaClass(string className) {
			name_ = className;
		}

		public void CallStatic(string method, params object[] args) {
			Record(name_, method, args);
		}

		// no feature, nothing paid: false, 0, null; a Java object comes back as a recording stand-in
		public T CallStatic<T>(string method, params object[] args) {
			return Answer<T>(name_, method, args);
		}

		internal static void Record(string name, string method, object[] args) {
			string s = name + "." + method + "(";
			for (int i = 0; i < args.Length; i++) {
				s += (i > 0 ? "," : "") + (args[i] == null ? "null" : args[i] is bool ? args[i].ToString().ToLower() : args[i].ToString());
			}
			calls_.Add(s + ")");
		}

		internal static T Answer<T>(string name, string method, object[] args) {
			Record(name, method, args);
			if (typeof(T) == typeof(AndroidJavaObject)) {
				return (T)(object)new AndroidJavaObject(name + "." + method);
			}
			return default(T);
		}
	}
}
