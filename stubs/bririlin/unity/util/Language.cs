// Stand-in for the framework's bririlin.unity.util.Language: the device language is Japanese.
namespace bririlin.unity.util {
	public static class Language {
		public static bool Japanese() { return true; }
		public static bool English() { return false; }
		public static string GetLanguageCode() { return "ja"; }
		/// <summary>Text for the language; "&lt;0&gt;" in the template takes the argument.</summary>
		public static string LT(string template, string arg0) { return template.Replace("<0>", arg0); }
	}
}
