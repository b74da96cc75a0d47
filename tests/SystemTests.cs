using System.Text.RegularExpressions;
using Xunit;
using main;

namespace ProgramTests {
	// The menus and the system jobs: save and continue, the save slots, config, the trial's limits.
	public class SystemTests {
		// main menu -> システム, then a row of the system menu (セーブ 78, 設定 106, 操作説明 134, ハイスコア 162, ゲーム終了 190, タイトルへ 218)
		static string System(int rowY) {
			return "soft 4\nwait 1\ntap 36 210\nwait 1\ntap 114 " + rowY + "\nwait 3\n";
		}
		const string SAVE = "soft 4\nwait 1\ntap 36 210\nwait 1\ntap 114 78\nwait 3\nshow\ntap 120 120\nwait 2\n";
		// title -> つづきから -> slot (1: y 118, 2: y 142) -> つづきから
		static string Continue(int slotY) {
			return "wait 2\ntap 120 168\nwait 2\nshow\ntap 100 " + slotY + "\nwait 2\nkey OK\nwait 2\nshow\n";
		}

		[Fact]
		public void SavedTownComesBackAfterARestart() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			var save = AppData.GetInstance().save_;
			save.lngs[0] = 4321;
			save.ints[2] = 4;	// 5月 3週
			save.ints[3] = 2;
			Assert.Contains("ゲームセーブ完了", Game.Send(SAVE));
			Game.Send("quit\n");

			string shown = Game.Restart(Continue(118));
			Assert.Contains("スロット1 はじまりの街 1年目 5月", shown);
			Assert.Contains("スロット2 データなし", shown);
			Assert.Contains("214,226 戻る", shown.Substring(0, shown.IndexOf("4,0 ")));	// the slot list's soft 2
			string town = shown.Substring(shown.IndexOf("4,0 "));
			Assert.Contains("4,0 はじまりの街", town);
			Assert.Contains("1年目 5月 3週", town);
			Assert.Contains("4,321G", town);
		}

		[Fact]
		public void TheChosenSlotLoadsAndDeletedSlotIsGone() {
			Game.Start();
			Game.Send(Game.NEW_TOWN + SAVE + "quit\n");
			// a second town in slot 2: はじめから on the slot list
			string warn = Game.Restart("wait 2\ntap 120 148\nwait 2\ntap 100 118\nwait 2\nshow\nsoft 2\nwait 2\ntap 100 142\nwait 2\ntext ふたつめの街\ntap 163 137\ntap 120 208\nwait 20\n"
				+ "tap 120 180\nwait 20\ntap 120 180\nwait 20\ntap 120 180\nwait 20\n" + SAVE);
			Assert.Contains("今のセーブデータに", warn);	// はじめから on a used slot warns first
			Assert.Contains("4,0 ふたつめの街", Game.Restart(Continue(142)));
			// データ削除 on slot 1, after its warning
			string deleted = Game.Restart("wait 2\ntap 120 168\nwait 2\ntap 100 118\nwait 2\ntap 176 214\nwait 2\nshow\nkey LEFT\nkey OK\nwait 2\nshow\n");
			Assert.Contains("今のセーブデータは", deleted);
			Assert.Contains("スロット1 データなし", deleted);
			Assert.Contains("スロット2 ふたつめの街", deleted);
		}

		[Fact]
		public void AFacilityMissingFromTheSavesListIsRebuiltOnLoad() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			AppData app = AppData.GetInstance();
			game.Tenant fountain = data.TenantData.Build(new int[] { 13, 6 }, 11, 0, true, false);
			int count = app.udat_.tenantList_.Size();
			Game.Send(SAVE);
			byte[] map = app.save_.bins[23];	// the map with the fountain
			app.udat_.tenantList_.RemoveElement(fountain);
			Game.Send(SAVE);
			app.save_.bins[23] = map;	// a save whose facility list lacks a facility of its map
			bririlin.unity.io.RecordStore.WriteRecord(0, 1, app.save_.Save());
			Game.Send("quit\n");
			Assert.Matches(new Regex(@"^\d+,139 " + count + "軒$", RegexOptions.Multiline), Game.Restart(Continue(118) + "soft 7\ntap 40 37\nwait 2\nshow\n"));	// town info: 施設
		}

		[Fact]
		public void ConfigIsKeptOverARestartButLandscapeStaysLocked() {
			Game.Start();
			// SE one step up; the orientation row: 自動 (landscape) is the full version's
			string shown = Game.Send(Game.NEW_TOWN + System(106) + "key DOWN\nkey RIGHT\nkey DOWN\nkey DOWN\nkey DOWN\nkey LEFT\nwait 1\nshow\nsoft 2\nwait 2\nquit\n");
			Assert.Contains("正式版でご利用頂けます!!", shown);
			Assert.Equal(0, form.MyFormBase.touchValues_[form.SubForm.CONFIG_ORIENTATION]);
			string config = Game.Restart(Game.NEW_TOWN + System(106) + "show\n");
			Assert.Matches(new Regex(@"^\d+,93 1$", RegexOptions.Multiline), config);	// the SE row
		}

		[Fact]
		public void ConfigHelpStandsBelowTheRows() {
			Game.Start();
			string shown = Game.Send(Game.NEW_TOWN + System(106) + "key DOWN\nkey DOWN\nkey DOWN\nwait 1\nshow\n");	// 画質: its help
			int last = int.Parse(Regex.Match(shown, @"^\d+,(\d+) 画面回転$", RegexOptions.Multiline).Groups[1].Value);
			int help = int.Parse(Regex.Match(shown, @"^\d+,(\d+) 速度優先にすると", RegexOptions.Multiline).Groups[1].Value);
			Assert.True(help > last + 12, "the help text over the rows");
		}

		[Fact]
		public void TrialShowsNoHighScoreAndMainMenuLinksTheSite() {
			Game.Start();
			string shown = Game.Send(Game.NEW_TOWN + System(162) + "wait 10\nshow\nquit\n");
			Assert.Contains("正式版でご利用頂けます!!", shown);
			Assert.IsNotType<form.RankForm>(bririlin.unity.form.FormManagerBase.current_.GetTopForm());
			// the main menu over the facility view (its bar at the bottom): サイト stands below the menu's rows, and both answer
			Game.Start();
			Assert.Contains("2,226 サイト", Game.Send(Game.NEW_TOWN + "soft 7\ntap 40 37\nwait 2\nkey OK\nwait 2\nkey OK\nwait 2\nsoft 4\nwait 1\nshow\n"));
			UnityEngine.AndroidJavaClass.calls_.Clear();
			Game.Send("tap 20 232\nwait 1\n");
			Assert.Contains("Canvas.OpenBrowser(" + GameDefines.URL_SITE + ")", UnityEngine.AndroidJavaClass.calls_);
			Assert.Contains("セーブ", Game.Send("tap 36 210\nwait 1\nshow\nquit\n"));	// システム
		}

		[Fact]
		public void ManualNewsAndSendingASaveShowTheirScreens() {
			Game.Start();
			string manual = Game.Send(Game.NEW_TOWN + System(134) + "show\nkey RIGHT\nwait 1\nshow\nkey OK\nwait 1\nshow\n");
			Assert.Contains("1/4", manual);
			Assert.Contains("2/4", manual);	// a page on, and OK closes it
			Assert.DoesNotContain("操作説明", manual.Substring(manual.LastIndexOf("4,0 ")));
			AppData.GetInstance().ShowNews(1, "街に新しいお店ができました");
			string news = Game.Send("wait 1\nshow\nkey OK\nwait 1\nshow\nkey OK\nwait 1\nshow\n");
			Assert.Contains("みんなの冒険通信", news);
			Assert.Contains("街に新しいお店ができました", news);
			AppData.GetInstance().SendSaveData("save", 0);	// no server here: the player is told why
			Assert.Contains("通信できません", Game.Send("wait 1\nshow\nquit\n"));
		}

		[Fact]
		public void QuitEndsTheProgram() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			Assert.False(UnityEngine.Host.Commands(new System.IO.StringReader(System(190) + "key LEFT\nkey OK\nwait 2\n"), new System.IO.StringWriter()));
		}
	}
}
