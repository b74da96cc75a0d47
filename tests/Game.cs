using System;
using System.IO;
using UnityEngine;

namespace ProgramTests {
	// Plays a script of host commands through the host, in a fresh save folder, as a player would.
	public static class Game {
		// title -> はじめから -> names -> the town, with the welcome talk read (one tap a page)
		public const string NEW_TOWN = "wait 2\ntap 120 148\nwait 2\ntext はじまりの街\ntap 163 137\ntext ユウキ\ntap 163 158\ntap 120 208\nwait 20\n"
			+ "tap 120 180\nwait 20\ntap 120 180\nwait 20\ntap 120 180\nwait 20\n";

		public static string saveDir_;

		public static string Play(string script) {
			saveDir_ = Path.Combine(Path.GetTempPath(), "program-tests-" + Guid.NewGuid());
			return PlayOn(script);
		}

		// the same save folder as the last Play: a restart of the program
		public static string PlayOn(string script) {
			Environment.SetEnvironmentVariable("PROGRAM_SAVE_DIR", saveDir_);
			dalviren.panel.MainPanel.texts_.Clear();
			var output = new StringWriter();
			Host.Run(new StringReader(script + "\nquit\n"), output);
			return output.ToString();
		}
	}
}
