// Stand-in for Unity's AndroidJavaObject: a Java object whose calls are recorded like AndroidJavaClass's.
namespace UnityEngine {
	public class AndroidJavaObject {
		private string name_;

		public AndroidJavaObject(string className, params object[] args) {
			name_ = className;
		}

		public void Call(string method, params object[] args) {
			AndroidJavaClass.Record(name_, method, args);
		}

		public T Call<T>(string method, params object[] args) {
			return AndroidJavaClass.Answer<T>(name_, method, args);
		}

		public void Dispose() {
		}
	}
}
