// Stand-in for the porting layer's java.lang: Integer, Math, String and System helpers (no String, Exception or Boolean: files import System too).
namespace java.lang {
	/// <summary>java.lang.Integer: a boxed int, equal by value.</summary>
	public class JInteger {
		int value_;

		public JInteger(int value) { value_ = value; }
		public int IntValue() { return value_; }
		public static int ParseInt(string s) { return int.Parse(s.Trim()); }
		public override bool Equals(object o) { return o is JInteger && ((JInteger)o).value_ == value_; }
		public override int GetHashCode() { return value_; }
		public override string ToString() { return value_.ToString(); }
	}

	public static class JMath {
		public static double Sqrt(double a) { return System.Math.Sqrt(a); }
		public static int Abs(int a) { return a < 0 ? -a : a; }
		public static long Abs(long a) { return a < 0 ? -a : a; }
		public static float Abs(float a) { return a < 0 ? -a : a; }
		public static double Abs(double a) { return a < 0 ? -a : a; }
	}

	public static class JString {
		public static string ValueOf(int v) { return v.ToString(); }
		public static string ValueOf(long v) { return v.ToString(); }
		/// <summary>new String(s): a copy.</summary>
		public static string New(string s) { return new string(s.ToCharArray()); }
	}

	public static class JSystem {
		/// <summary>The game's clock: the host moves it on by one frame's time each frame, as on a device running at the target fps.</summary>
		public static long time_ = System.DateTimeOffset.Now.ToUnixTimeMilliseconds();
		public static long CurrentTimeMillis() { return time_; }
		public static void Arraycopy(System.Array src, int srcPos, System.Array dest, int destPos, int length) { System.Array.Copy(src, srcPos, dest, destPos, length); }
	}
}
