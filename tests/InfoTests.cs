using System;
using Xunit;
using data;
using game;
using main;

namespace ProgramTests {
	// The info menu and the adventurer screens, played through the host.
	public class InfoTests {
		// closes the info screen and the info menu, then opens the info menu's row at y (街の情報 37, 冒険者 65, 収支 93, アイテム 121, 装備品 149)
		static string Info(int y) {
			return "soft 2\nsoft 2\nsoft 7\ntap 40 " + y + "\nwait 2\nshow\n";
		}
		const string TALK = "wait 20\ntap 120 180\nwait 2\n";	// reads a one-page talk

		static AppData Town() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			return AppData.GetInstance();
		}

		[Fact]
		public void EachInfoScreenListsTheTownsRows() {
			AppData apdat = Town();
			apdat.AddMoney(150, 0);	// a facility's sales
			apdat.SubMoney(40, 4);	// a quest's cost
			string[] s = Game.Send(Info(37) + "key OK\nwait 2\nshow\n" + Info(65) + Info(93) + "key RIGHT\nwait 1\nshow\n" + Info(121) + Info(149) + "quit\n").Split("4,0 はじまりの街\n");
			Assert.Contains("138,79 はじまりの街", s[1]);	// town info
			Assert.Contains("174,154 3,110G", s[1]);
			Assert.Contains("30,97 街の入口", s[2]);	// its facility list
			Assert.Contains("48,116 ボルド", s[3]);	// members: name, job
			Assert.Contains("136,116 戦士", s[3]);
			Assert.Contains("30,83 施設\n126,83 150G\n198,83 0G", s[4]);	// this month: sales and the quest cost each on its own row
			Assert.Contains("30,155 その他\n138,155 0G\n192,155 40G", s[4]);
			Assert.Contains("今年の収支 2/2", s[5]);
			Assert.Contains("126,83 150G", s[5]);
			Assert.Contains("50,97 薬草\n192,97 3個", s[6]);	// items and counts
			Assert.Contains("50,98 銅の剣", s[7]);	// equipment, weapons tab
		}

		[Fact]
		public void SelectOnTheInfoMenuOpensTheChosenRow() {
			Town();
			Assert.Contains("2,226 選択", Game.Send("soft 7\nwait 1\nshow\n"));
			Assert.Contains("30,79 街の名前", Game.Send("tap 20 230\nwait 2\nshow\n"));	// its tap: the first row
			Assert.Contains("90,50 冒険者 1/", Game.Send("soft 2\nsoft 7\nkey DOWN\nsoft 0\nwait 2\nshow\n"));	// soft 0 on the next row
		}

		[Fact]
		public void APresentIsEquippedOrUsedAndTheStockGoesDown() {
			AppData apdat = Town();
			CharacterData bold = apdat.characterData_[1];
			apdat.weaponData_[2].haveNum_ = 1;
			// main menu -> クエスト -> プレゼント -> ボルド -> 鉄の槍 (in stock) -> プレゼントする
			string s = Game.Send("soft 4\ntap 30 65\nwait 2\ntap 100 121\nwait 2\ntap 100 116\n" + TALK + "tap 100 146\nwait 2\ntap 120 197\nwait 20\nshow\n");
			Assert.Contains("鉄の槍をプレゼントしました", s);
			Assert.Equal(2, bold.equipDataId_[0]);
			Assert.Equal(0, apdat.weaponData_[2].haveNum_);
			Assert.Equal(3000, apdat.save_.lngs[0]);	// from stock: nothing paid
			// the thanks, then the equipment's effect
			s = Game.Send("wait 50\ntap 120 180\nwait 2\ntap 120 180\nwait 60\nshow\ntap 120 180\nwait 12\ntap 120 180\nwait 2\n");
			Assert.Contains("鉄の槍を装備しました!", s);
			// then a herb from the items tab: used, one fewer
			s = Game.Send("key LEFT\nwait 2\nshow\ntap 100 98\nwait 35\nshow\n");
			Assert.Contains("50,98 薬草\n132,98 3個", s);
			Assert.Contains("薬草をプレゼントしました", s);
			Assert.Equal(2, apdat.itemData_[0].haveNum_);
		}

		[Fact]
		public void InfoOnAnEmptyPresentPageDoesNothing() {
			AppData apdat = Town();
			foreach (AccessoryData a in apdat.accessoryData_) {
				a.state_ = 0;	// no accessory found yet: its page is empty
			}
			string s = Game.Send("soft 4\ntap 30 65\nwait 2\ntap 100 121\nwait 2\ntap 100 116\n" + TALK + "key LEFT\nkey LEFT\nwait 1\nsoft 7\nwait 2\nshow\n");
			Assert.Contains("ボルドさんへ 4/5", s);
			Assert.DoesNotContain("装備品情報", s);
		}

		[Fact]
		public void AJobChangeCostsTownPointsAndChangesTheJob() {
			AppData apdat = Town();
			apdat.udat_.townPoint_ = 100;
			// 冒険者 -> ユウキ -> page 1 (転職する) -> 戦士 -> 転職する -> the animation
			string s = Game.Send(Info(65) + "tap 100 97\n" + TALK + "key DOWN\nkey OK\n" + TALK + "tap 100 116\nwait 2\nkey OK\nwait 60\nshow\nkey OK\nwait 2\n");
			Assert.Contains("ユウキさんが\n", s);
			Assert.Contains("戦士になりました!", s);
			Assert.Equal(1, apdat.characterData_[0].jobId_);
			Assert.Equal(70, apdat.udat_.townPoint_);
			Assert.Equal(UserData.MENTALUP_JOBCHANGE[0], apdat.characterData_[0].putUp_);
		}

		[Fact]
		public void EffortPastEachTenRaisesTheAbilitiesAndGivesTheBonusScreen() {
			AppData apdat = Town();
			CharacterData cd = apdat.characterData_[2];
			cd.UpdateBattleParam();
			int hp = cd.equipParam_[0];
			Assert.Null(UserData.SetMedalParam(cd, 9, 1));
			Assert.Equal(hp, cd.equipParam_[0]);
			form.SubForm bonus = UserData.SetMedalParam(cd, 2, 1, true);
			Assert.Equal(form.SubForm.TYPE_CHARA_PUTUP_BONUS, bonus.type_);
			Assert.True(cd.equipParam_[0] > hp);
			Assert.Equal(cd.equipParam_[0] - hp, CharacterData.charaEquipParam[0][2][0]);
			Assert.Equal(new int[] { 11, 2, 1 }, new int[] { cd.putUp_, cd.niconicoValue_, cd.medalNum_ });
		}
	}
}
