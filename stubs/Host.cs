// Stand-in for the Unity engine's player loop: starts main.Main, then runs one frame after each command read from standard input.
using System;
using System.IO;
using bririlin.unity.ui;
using bririlin.unity.form;
using bririlin.unity.util;
using surface;

namespace UnityEngine {
	public class Host {
		private static readonly string[] KEY_NAMES = { "OK", "UP", "DOWN", "LEFT", "RIGHT" };
		private static readonly int[] KEYS = { CM.KEY_OK, CM.KEY_UP, CM.KEY_DOWN, CM.KEY_LEFT, CM.KEY_RIGHT };

		public static int Main(string[] args) {
			Run(Console.In, Console.Out);
			return 0;
		}

		// the commands: tap X Y, key OK|UP|DOWN|LEFT|RIGHT, soft N, text STRING, wait N, show, native, quit; '#' starts a comment
		public static void Run(TextReader input, TextWriter output) {
			new main.Main().Start();
			Commands(input, output);
		}

		// runs the commands after the start; false once the game has ended
		public static bool Commands(TextReader input, TextWriter output) {
			Canvas canvas = Canvas.GetInstance();
			string line;
			while ((line = input.ReadLine()) != null) {
				string[] w = line.Trim().Split(' ');
				int frames = 1;
				try {
					switch (w[0]) {
					case "tap": GameView.GetInstance().Tap(int.Parse(w[1]), int.Parse(w[2])); break;
					case "key": canvas.SetKeys(KEYS[Array.IndexOf(KEY_NAMES, w[1].ToUpper())]); break;
					case "soft": Canvas.softPushed_ = int.Parse(w[1]); break;
					case "text": dalviren.panel.MainPanel.texts_.Enqueue(line.Trim().Substring(5)); break;
					case "wait": frames = int.Parse(w[1]); break;
					case "show":
						foreach (string s in canvas.BeginPaint().GetFrameText()) {
							output.WriteLine(s);
						}
						frames = 0;
						break;
					case "native":
						foreach (string s in AndroidJavaClass.calls_) {
							output.WriteLine(s);
						}
						frames = 0;
						break;
					case "quit":
						if (FormManagerBase.current_ != null) {
							FormManagerBase.current_.Quit();
						}
						return false;
					default:
						if (w[0] != "" && !w[0].StartsWith("#")) {
							output.WriteLine("? " + line);
						}
						frames = 0;
						break;
					}
				} catch (SystemException e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentOutOfRangeException) {
					output.WriteLine("? " + line);
					continue;
				}
				for (int i = 0; i < frames; i++) {
					if (!Frame()) {
						return false;
					}
				}
			}
			return true;
		}

		// one frame with this frame's input, which is then cleared; false once the game has ended
		public static bool Frame() {
			Canvas canvas = Canvas.GetInstance();
			GameView view = GameView.GetInstance();
			view.ClearTouchComponent();
			bool alive = FormManagerBase.current_ == null || FormManagerBase.current_.RunFrame(canvas.BeginPaint());
			java.lang.JSystem.time_ += 1000 / (FormManagerBase.current_ == null || FormManagerBase.current_.targetFps_ <= 0 ? 20 : FormManagerBase.current_.targetFps_);
			canvas.SetKeys(0);
			Canvas.softPushed_ = -1;
			view.touchValue_ = -1;
			view.touchOption_ = null;
			return alive;
		}
	}
}
