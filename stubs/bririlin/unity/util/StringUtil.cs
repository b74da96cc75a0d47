// Stand-in for the framework's bririlin.unity.util.StringUtil.
namespace bririlin.unity.util {
	public static class StringUtil {
		public static string[] Split(string s, string separator) { return s.Split(new string[] { separator }, System.StringSplitOptions.None); }
		/// <summary>Puts args[i] in place of "&lt;i&gt;".</summary>
		public static string Replace(string s, string[] args) {
			for (int i = 0; args != null && i < args.Length; i++) s = s.Replace("<" + i + ">", args[i]);
			return s;
		}
	}
}
