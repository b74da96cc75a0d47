// Stand-in for the framework's bririlin.unity.util.BitUtil: bit flags in an int.
namespace bririlin.unity.util {
	public static class BitUtil {
		public static bool Check(int value, int bits) { return (value & bits) != 0; }
		public static int On(int value, int bits) { return value | bits; }
		public static int Off(int value, int bits) { return value & ~bits; }
	}
}
