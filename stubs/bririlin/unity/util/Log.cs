// Stand-in for the framework's bririlin.unity.util.Log: writes to standard error.
using System;

namespace bririlin.unity.util {
	public static class Log {
		public static void Info(string message) { Console.Error.WriteLine(message); }
		public static void Info(Exception e) { Console.Error.WriteLine(e); }
		public static void Info(string message, Exception e) { Console.Error.WriteLine(e == null ? message : message + " " + e); }
	}
}
