// Stand-in for the framework's bririlin.unity.util.Http: there is no server; every request fails.
namespace bririlin.unity.util {
	public static class Http {
		public static string GetErrorText() { return "通信できません(サーバーがありません)"; }
	}
}
