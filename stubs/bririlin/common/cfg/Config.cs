// Stand-in for the framework's bririlin.common.cfg.Config: build settings (the Android trial with ads).
namespace bririlin.common.cfg {
	public static class Config {
		public static bool DEBUG_CMD = false;
		public static bool PRINT = false;
		public static bool UNITY_EDITOR = false;
		public static bool TRIAL_VERSION = true;
		public static bool ADMOB_ENABLE = true;
		public static bool FULLSCREEN = false;
		/// <summary>2 = Android.</summary>
		public static int APPLI_TYPE = 2;
	}
}
