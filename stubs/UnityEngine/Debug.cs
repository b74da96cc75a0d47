// Stand-in for Unity's Debug: warnings go to standard error.
namespace UnityEngine {
	public static class Debug {
		public static void LogWarning(object message) {
			System.Console.Error.WriteLine(message);
		}
	}
}
