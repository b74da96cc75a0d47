using System;
using System.Diagnostics;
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
			Start();
			return Send(script + "\nquit\n");
		}

		// starts the game in this process, in a new save folder; Send then plays on
		public static void Start() {
			saveDir_ = Path.Combine(Path.GetTempPath(), "program-tests-" + Guid.NewGuid());
			Environment.SetEnvironmentVariable("PROGRAM_SAVE_DIR", saveDir_);
			dalviren.panel.MainPanel.texts_.Clear();
			new main.Main().Start();
		}

		public static string Send(string script) {
			var output = new StringWriter();
			Host.Commands(new StringReader(script), output);
			return output.ToString();
		}

		// the program started anew (another process) on the last save folder: what it prints for the script
		public static string Restart(string script) {
			var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Program.dll")) {
				RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
			};
			info.Environment["PROGRAM_SAVE_DIR"] = saveDir_;
			using (var p = Process.Start(info)) {
				p.StandardInput.Write(script + "\nquit\n");
				p.StandardInput.Close();
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return output;
			}
		}
	}
}
