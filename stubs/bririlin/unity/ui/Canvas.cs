// Stand-in for the bririlin framework's Canvas: key, soft-key and browser state; the host sets the keys each frame.
namespace bririlin.unity.ui {
	public class Canvas {
		private static Canvas instance_;
		public static int softPushed_ = -1;	// soft key pushed this frame (-1: none)
		public int keyPulse_;	// keys pressed this frame
		public int keyState_;	// keys held
		public int keyRepeat_;	// keys pressed or repeating
		public bool linearFilter_;
		private Graphics g_ = new Graphics();

		public static Canvas GetInstance() {
			if (instance_ == null) {
				instance_ = new Canvas();
			}
			return instance_;
		}

		public bool CheckKeyPulse(int key) {
			return (keyPulse_ & key) != 0;
		}

		public bool CheckKeyState(int key) {
			return (keyState_ & key) != 0;
		}

		public bool CheckKeyRepeat(int key) {
			return (keyRepeat_ & key) != 0;
		}

		// no browser here: the address is recorded with the plugin calls
		public static void OpenBrowser(string url) {
			UnityEngine.AndroidJavaClass.calls_.Add("Canvas.OpenBrowser(" + url + ")");
		}

		public void UpdateSoftLabel() {
		}

		public void SetLinearFilterEnable(bool enable) {
			linearFilter_ = enable;
		}

		// the frame's Graphics; the form manager starts its frame
		public Graphics BeginPaint() {
			return g_;
		}

		// host: the keys pressed for the coming frame (0: none)
		public void SetKeys(int keys) {
			keyPulse_ = keyState_ = keyRepeat_ = keys;
		}
	}
}
