using System;
using System.IO;
using UnityEngine;

namespace ProgramTests {
	// Plays scripts of host commands through the host, in a fresh save folder, as a player would.
	public static class Game {
		// title -> はじめから -> names -> the town, with the welcome talk read (one tap a page)
		public const string NEW_TOWN = "wait 2\ntap 120 148\nwait 2\ntext はじまりの街\ntap 163 137\ntext ユウキ\ntap 163 158\ntap 120 208\nwait 20\n"
			+ "tap 120 180\nwait 20\ntap 120 180\nwait 20\ntap 120 180\nwait 20\n";

		public static string saveDir_;

		// a whole run: start, the script, quit
		public static string Play(string script) {
			Start(true);
			return Send(script + "\nquit\n");
		}

		// starts the program (in a new save folder, or the last one: a restart); Send then plays on
		public static void Start(bool newSaveDir) {
			if (newSaveDir || saveDir_ == null) {
				saveDir_ = Path.Combine(Path.GetTempPath(), "program-tests-" + Guid.NewGuid());
			}
			Environment.SetEnvironmentVariable("PROGRAM_SAVE_DIR", saveDir_);
			dalviren.panel.MainPanel.texts_.Clear();
			new main.Main().Start();
		}

		public static string Send(string script) {
			var output = new StringWriter();
			Host.Commands(new StringReader(script), output);
			return output.ToString();
		}
	}
}
