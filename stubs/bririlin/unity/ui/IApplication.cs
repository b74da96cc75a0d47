// Stand-in for the bririlin framework's IApplication: the running application; calls for the UI thread run at once.
using System.Threading;

namespace bririlin.unity.ui {
	public class IApplication {
		public delegate object UIMethod();

		private static IApplication current_;

		public IApplication() {
			current_ = this;
		}

		public static IApplication GetCurrentApp() {
			if (current_ == null) {
				new IApplication();
			}
			return current_;
		}

		// the host calls it once after creating the application
		public virtual void Start() {
		}

		public void RunOnUiThread(ThreadStart method, bool wait) {
			method();
		}

		public object RunOnUiThread(UIMethod method, bool wait) {
			return method();
		}

		public bool CheckUiThread() {
			return true;
		}

		// the screen's orientation (0: portrait); the host's screen never turns
		public int GetOrientation() {
			return 0;
		}
	}
}
