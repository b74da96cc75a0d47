// Stand-in for the framework's bririlin.unity.util.StringEx: Java string methods, also as extension methods.
namespace bririlin.unity.util {
	public static class StringEx {
		public static int Length(this string s) { return s.Length; }
		public static char CharAt(this string s, int i) { return s[i]; }
		/// <summary>Java substring(begin).</summary>
		public static string SubstringJ(this string s, int begin) { return s.Substring(begin); }
		/// <summary>Java substring(begin, end): end is an index, not a length.</summary>
		public static string SubstringJ(this string s, int begin, int end) { return s.Substring(begin, end - begin); }
	}
}
