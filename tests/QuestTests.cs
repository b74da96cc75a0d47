using System;
using System.Collections.Generic;
using Xunit;
using data;
using game;
using java.lang;
using bririlin.unity.util;
using main;

namespace ProgramTests {
	// Quests into dungeons, played through the host: the list, recruiting, the run, the results, the abort.
	public class QuestTests {
		const string OPEN_LIST = "soft 4\ntap 46 65\ntap 100 70\nwait 2\nshow\n";
		// 23 pay -> 24 gather (300 frames) -> its talk (2 pages) -> 25 participants
		const string RECRUIT = "key OK\nkey OK\nwait 320\ntap 120 180\nwait 20\ntap 120 180\nwait 20\nshow\n";

		static AppData App { get { return AppData.GetInstance(); } }
		static UserData Udat { get { return UserData.GetInstance(); } }

		// plays on (reading the talks that pop up with keys) until done() or the frame limit; returns the last show
		static string PlayUntil(Func<string, bool> done, int limit, string keys = "key OK\n", int step = 50) {
			string show = "";
			for (int f = 0; f < limit; f += step) {
				show = Game.Send("wait " + step + "\nshow\n");
				if (done(show)) {
					return show;
				}
				Game.Send(keys);
			}
			return show;
		}

		// reads the talks on top of the town to their end
		static void ReadTalks() {
			for (int i = 0; i < 20 && !(form.FormManager.GetInstance().GetTopForm() is form.GameForm); i++) {
				Game.Send("key OK\nwait 2\n");
			}
		}

		static CharacterData Member(int i) {
			return App.characterData_[((JInteger)Udat.joinQuestList_.ElementAt(i)).IntValue()];
		}

		[Fact]
		public void DungeonQuestPlaysFromTheListToItsResults() {
			Game.Start();
			string list = Game.Send(Game.NEW_TOWN + OPEN_LIST);
			Quest quest = (Quest)App.quests_.ElementAt(0);
			QuestData qd = quest.GetQuestData();
			Tenant dungeon = quest.GetDungeon();	// a dungeon facility where the quest's address is, with its treasure level
			Assert.Equal(5, dungeon.GetTenantData().role_);
			Assert.Equal(quest.address_, dungeon.baseAddress_);
			Assert.Equal(quest.treasureLv_, dungeon.treasureLv_);
			Assert.Contains("30,97 " + qd.GetName(), list);
			Assert.Contains("Lv" + quest.treasureLv_, list);
			Assert.Contains("人気+" + qd.upTownPopular_, list);

			string info = Game.Send("soft 7\nwait 2\nshow\nkey OK\nwait 2\n");	// 情報: the quest info
			Assert.Contains("お宝ランク", info);
			Assert.Contains(dungeon.GetDungeonName(), info);
			string party = Game.Send(RECRUIT);
			Assert.Contains(Udat.joinQuestList_.Size() + "名が参加", party);
			Assert.Contains(Member(0).GetName(), party);
			Assert.Contains("開始する", Game.Send("soft 12\nshow\n"));
			Assert.Contains("「" + qd.GetName() + "」に出発しました", Game.Send("key OK\nwait 110\nshow\n"));

			int popular = Udat.townPopularPoint_ + Udat.townPopularPointStock_;
			string result = PlayUntil(s => s.Contains("勝利！"), 6000);
			Assert.Contains("勝利！", result);
			Assert.Contains("お宝をｹﾞｯﾄしました!", result);
			Assert.Contains("「" + qd.GetName() + "」", result);
			// the reward: every treasure of the dungeon was got, the town's popularity rose, the quest is gone
			for (int i = 0; i < dungeon.dungeonObjList_.Size(); i++) {
				int[] objt = (int[])dungeon.dungeonObjList_.ElementAt(i);
				if (objt[1] == 0) {
					Assert.True(objt[2] >= 2);
					Assert.True(objt[4] == 0 ? App.itemData_[objt[5]].haveNum_ > 0 : objt[4] != 1 || App.weaponData_[objt[5]].state_ != 0);
					Assert.Contains(objt[4] == 0 ? App.itemData_[objt[5]].name_ : "", result);
				}
			}
			Assert.Equal(popular + qd.upTownPopular_, Udat.townPopularPoint_ + Udat.townPopularPointStock_);
			Assert.False(App.quests_.Contains(quest));
			Assert.False(Udat.tenantList_.Contains(dungeon));
			Assert.Null(Udat.selectQuest_);
			Assert.Equal(1, Udat.questNum_);
			// what the party gained: the experience of the dungeon's level
			for (int i = 0; i < Udat.joinQuestList_.Size(); i++) {
				Assert.Equal(quest.treasureLv_ * 5, Member(i).stockExp_);
			}
			Assert.Contains("50 / 500", PlayUntil(s => s.Contains("50 / 500"), 600));	// then the quest points, shown rising
		}

		[Fact]
		public void MonsterQuestPlaysFromTheListToItsResults() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			Udat.questPoint_ = UserData.QUEST_BOSS;	// next week's quest: the boss's
			Assert.Contains("討伐クエストが届きました", PlayUntil(s => s.Contains("討伐クエストが届きました"), 900, "key OK\n", 10));
			int row = App.quests_.Size() - 1;
			while (row > 0 && ((Quest)App.quests_.ElementAt(row)).GetQuestData().type_ != 1) {
				row--;
			}
			Quest quest = (Quest)App.quests_.ElementAt(row);
			QuestData qd = quest.GetQuestData();
			Assert.Equal(1, qd.type_);	// 討伐, no dungeon built
			ReadTalks();	// a talk that came with the notice (an adventurer's arrival) would take the taps
			Assert.Contains("モンスター討伐 費用", Game.Send(OPEN_LIST + "tap 100 " + (97 + row * 19) + "\nwait 2\nshow\n"));
			Game.Send(RECRUIT);
			Assert.Contains("討伐に出発しました", Game.Send("soft 12\nkey OK\nwait 110\nshow\n"));
			Assert.Equal(MAA.STATE_QUEST, quest.maa_.state_);

			int popular = Udat.townPopularPoint_ + Udat.townPopularPointStock_;
			string result = PlayUntil(s => s.Contains("倒した数"), 8000, "tap 120 180\nkey OK\n");
			Assert.Contains(qd.GetName(true) + "をクリア!", result);	// 31 over 30
			for (int i = 0; i < Udat.joinQuestList_.Size(); i++) {
				Assert.Contains(Member(i).GetName(), result);
			}
			Assert.True(App.monsterData_[qd.monster_bossData_].dieCnt_total_ > 0);	// the boss fell, its fall counted
			Assert.Equal(popular + qd.upTownPopular_, Udat.townPopularPoint_ + Udat.townPopularPointStock_);
			Assert.Null(Udat.selectQuest_);
			Assert.False(App.quests_.Contains(quest));
			Assert.Equal(1, Udat.questRank_);	// the boss's quest raised the quest rank
		}

		[Fact]
		public void QuestTroopStaysPastAWanderingMonstersTime() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			QuestData qd = App.questData_[2];	// キングスライム討伐: its boss alone
			Udat.selectQuest_ = Quest.GenerateQuest(qd, new int[] { 11, 24 });
			MAA troop = MAA.GenerateMonsterAppearBox(MAA.MATYPE_QUEST, Udat.selectQuest_.address_, null);
			Character2 boss = troop.AppearMonster(new int[] { 11, 25 }, false, qd.monster_bossData_);
			boss.ChangeState(Character2.IDLE);
			boss.cntOutWalk_ = 1500;
			boss.Control();
			Assert.NotEqual(3, boss.state_);	// stays till it falls: its going would count as the quest cleared
			boss.SetMAA(null);
			boss.Control();
			Assert.Equal(3, boss.state_);	// a monster of no quest walks off
		}

		[Fact]
		public void ScreensShowTheirSoftKeysAndATapOnOneIsThatKey() {
			Game.Start();
			string menu = Game.Send(Game.NEW_TOWN + "soft 4\nwait 1\nshow\n");
			Assert.Contains("2,226 サイト", menu);	// the trial's main menu
			Assert.Contains("214,226 戻る", menu);
			string list = Game.Send("tap 46 65\ntap 100 70\nwait 2\nshow\n");
			Assert.Contains("2,226 出発", list);
			Assert.Contains("62,226 情報", list);
			Assert.Contains("214,226 戻る", list);
			string party = Game.Send(RECRUIT);
			Assert.Contains("[開始]で出発！", party);
			Assert.Contains("2,226 開始", party);
			Assert.Contains("62,226 情報", party);
			Assert.Contains("214,226 戻る", party);
			Assert.Contains("クエスト一覧", Game.Send("tap 220 230\nwait 2\nshow\n"));	// 戻る: back to the list
			Assert.Null(Udat.selectQuest_);
			long money = App.save_.lngs[0];
			int[] gathered = PartyIds();
			Assert.Contains("」に出発しました", Game.Send("tap 20 230\nwait 2\nshow\n"));	// its 出発, as soft 6: the party gathered, nothing more to pay
			Assert.NotNull(Udat.selectQuest_);
			Assert.Equal(gathered, PartyIds());
			Assert.Equal(money, App.save_.lngs[0]);
		}

		[Fact]
		public void DepartureWithNoPartyGatheredIsRefused() {
			Game.Start();
			Game.Send(Game.NEW_TOWN + OPEN_LIST);
			Assert.Contains("クエストを続けられません", Game.Send("soft 6\nwait 2\nshow\n"));
			Assert.Null(Udat.selectQuest_);
			Assert.Equal(0, Udat.joinQuestList_.Size());
			Assert.Equal(3000, App.save_.lngs[0]);
		}

		[Fact]
		public void DecliningTheRecruitingChargesNothing() {
			Game.Start();
			string shown = Game.Send(Game.NEW_TOWN + OPEN_LIST + "key OK\nkey RIGHT\nkey OK\nwait 5\nshow\n");	// 23: the second choice
			Assert.Contains("クエスト一覧", shown.Substring(shown.LastIndexOf("4,0 ")));
			Assert.Equal(3000, App.save_.lngs[0]);
			Assert.Equal(0, Udat.joinQuestList_.Size());
		}

		[Fact]
		public void BossQuestGoesToTheLeastFelledBossAndKeepsTheCounts() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			int[] felled = { 3, 5, 1, 4, 2, 6 };	// the bosses 7..12; the rank's own (7) felled already
			for (int i = 0; i < felled.Length; i++) {
				App.monsterData_[7 + i].dieCnt_total_ = felled[i];
			}
			Udat.questPoint_ = UserData.QUEST_BOSS;
			Assert.Same(App.questData_[8], Udat.GetStartQuest(1));	// オークジェネラル (9): felled once
			for (int i = 0; i < felled.Length; i++) {
				Assert.Equal(felled[i], App.monsterData_[7 + i].dieCnt_total_);
			}
		}

		static int[] PartyIds() {
			int[] ids = new int[Udat.joinQuestList_.Size()];
			for (int i = 0; i < ids.Length; i++) {
				ids[i] = ((JInteger)Udat.joinQuestList_.ElementAt(i)).IntValue();
			}
			return ids;
		}

		[Fact]
		public void AbortedQuestBringsThePartyBackToTown() {
			Game.Start();
			Game.Send(Game.NEW_TOWN + OPEN_LIST);
			Quest quest = (Quest)App.quests_.ElementAt(0);
			Tenant dungeon = quest.GetDungeon();
			Game.Send(RECRUIT + "soft 12\nkey OK\nwait 110\n");	// the party gathered, 開始
			Assert.True(Udat.joinQuestList_.Size() > 0);
			PlayUntil(s => dungeon.tenantUserList_.Size() > 0, 3000);
			Assert.True(dungeon.tenantUserList_.Size() > 0);

			// the quest list while it runs is the party (26)
			string running = Game.Send("soft 4\ntap 46 65\ntap 100 70\nwait 2\ntap 120 210\nwait 20\ntap 120 210\nwait 120\nshow\n");
			Assert.Contains(quest.GetQuestData().GetName() + "を実行中", running);
			Assert.Contains(Member(0).GetName(), running);
			string dialog = Game.Send("soft 2\nwait 2\nsoft 4\ntap 46 65\ntap 100 98\nwait 2\nshow\n");
			Assert.Contains("実行中のクエストを", dialog);
			Assert.Contains("クエストを中止しました", Game.Send("key OK\nwait 2\nshow\n"));
			Assert.Null(Udat.selectQuest_);
			Assert.False(App.quests_.Contains(quest));
			Assert.False(Udat.tenantList_.Contains(dungeon));
			Assert.Equal(0, dungeon.tenantUserList_.Size());
			// every member walks back into the town, or on home through it (first the talks and the menus are closed)
			var members = new HashSet<int>();
			var seen = new HashSet<int>();
			for (int i = 0; i < Udat.joinQuestList_.Size(); i++) {
				members.Add(((JInteger)Udat.joinQuestList_.ElementAt(i)).IntValue());
			}
			for (int f = 0; f < 4000 && seen.Count < members.Count; f += 10) {
				Game.Send(f < 300 ? "wait 5\ntap 120 180\nwait 5\nsoft 2\n" : "wait 10\n");
				for (int i = 0; i < App.humans_.Size(); i++) {
					Character2 c = (Character2)App.humans_.ElementAt(i);
					Assert.False(BitUtil.Check(c.GetCharacterData().flag_, 2));
					if ((c.isInTown_ || BitUtil.Check(c.flag_, Character2.FLG_GOHOME)) && members.Contains(c.charaDataId_)) {
						seen.Add(c.charaDataId_);
					}
				}
			}
			Assert.Equal(members.Count, seen.Count);
		}

		[Fact]
		public void LongQuestAsksToContinueAndStopsWhenRefused() {
			Game.Start();
			Game.Send(Game.NEW_TOWN + OPEN_LIST + RECRUIT + "soft 12\nkey OK\nwait 110\n");
			Quest quest = Udat.selectQuest_;
			Udat.questActWeekNum_ = 7;
			string ask = PlayUntil(s => s.Contains("クエスト継続"), 400);
			Assert.Contains("の期間が過ぎました", ask);
			Assert.Contains(quest.GetQuestData().cost_ + "G", ask);
			Assert.Contains("クエストをやめます", Game.Send("key RIGHT\nkey OK\nshow\n"));
			Assert.Contains("クエストを続けられません", Game.Send("key OK\nwait 2\nshow\n"));
			Assert.Null(Udat.selectQuest_);
			Assert.False(App.quests_.Contains(quest));
		}

		[Fact]
		public void WeeklyQuestsStopAtThree() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			Assert.Equal(1, App.quests_.Size());
			PlayUntil(s => false, UserData.MONTH_FRAME * 2);
			Assert.Equal(3, App.quests_.Size());
			Assert.Contains("ダンジョン探索 費用", Game.Send("key OK\n" + OPEN_LIST));
		}
	}
}
