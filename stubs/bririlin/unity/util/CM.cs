// Stand-in for the bririlin framework's CM: key codes.
namespace bririlin.unity.util {
	public class CM {
		public const int KEY_LEFT = 65536;
		public const int KEY_UP = 131072;
		public const int KEY_RIGHT = 262144;
		public const int KEY_DOWN = 524288;
		public const int KEY_OK = 1048576;
	}
}
