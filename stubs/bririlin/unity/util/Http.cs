// Stand-in for the framework's bririlin.unity.util.Http: there is no server; every request fails.
namespace bririlin.unity.util {
	public static class Http {
		public static string GetErrorText() { return "通信できません(サーバーがありません)"; }

		/// <summary>Sends body to url and returns the answer; with no server, always null.</summary>
		public static string Post(string url, string body) { return null; }
	}
}
