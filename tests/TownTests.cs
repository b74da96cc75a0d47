using Xunit;
using form;
using game;
using java.io;

namespace ProgramTests {
	// The town's rank-up, town events, the medal ceremony, played through the host.
	public class TownTests {
		const string TOWN_MENU = "soft 4\nkey DOWN\nkey DOWN\nkey OK\n";	// main menu -> 街
		main.AppData apdat_;
		UserData udat_;

		void NewTown() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			apdat_ = main.AppData.GetInstance();
			udat_ = UserData.GetInstance();
		}

		// a screen the game pushes (on the top form)
		void PushOnTop(SubForm form) {
			((MyFormBase)FormManager.GetInstance().GetTopForm()).Push(form);
		}

		[Fact]
		public void RankUpOnceTheTermsAreMet() {
			NewTown();
			string early = Game.Send(TOWN_MENU + "key OK\nshow\nkey OK\nwait 30\nshow\ntap 120 180\nsoft 2\n");
			Assert.Contains("75,69 街ランク 0 → 1", early);	// the terms: 5 facilities (the 2 entrances count), popularity 100
			Assert.Contains("168,114 " + udat_.tenantList_.Size() + "/5", early);
			Assert.Contains("156,152 0/100", early);
			Assert.Contains("まだそろっていません", early);
			Assert.Equal(0, udat_.nowRank_);

			for (int i = 0; i < 3; i++) {
				data.TenantData.Build(new int[] { 13 + i, 6 }, 11, 0, true, false);
			}
			udat_.townPopularPoint_ = 100;
			Game.Send("soft 2\nsoft 2\n" + TOWN_MENU + "key OK\nkey OK\n");	// (menus left open are closed first)
			Assert.Equal(1, udat_.nowRank_);
			Assert.Equal(1, apdat_.asEventData_[1].state_);	// 武闘大会 opens at rank 1
			string ceremony = Game.Send("wait 30\ntap 120 180\nwait 30\ntap 120 180\nwait 30\ntap 120 180\nwait 30\ntap 120 180\nwait 45\ntap 120 180\nwait 30\ntap 120 180\n"
				+ "wait 215\nshow\ntap 120 180\nsoft 2\nsoft 2\n" + TOWN_MENU + "key OK\nshow\n");
			Assert.Contains("にランクアップしました！", ceremony);
			Assert.Contains("武闘大会・防具屋・酒場 が使えます", ceremony);
			Assert.Contains("街ランク 1 → 2", ceremony);
		}

		[Fact]
		public void TownEventEnlargesTheTown() {
			NewTown();
			apdat_.asEventData_[3].ChangeState(1);	// 街の拡張 (rank 2)
			udat_.townPoint_ = 600;
			string shows = Game.Send(TOWN_MENU + "key DOWN\nkey DOWN\nkey OK\nwait 30\ntap 120 180\nshow\nkey DOWN\nkey OK\nshow\nkey OK\nwait 61\nshow\nkey OK\nwait 2\nshow\nkey OK\nwait 30\nshow\n");
			Assert.Contains("48,116 街の拡張", shows);
			Assert.Contains("188,116 500", shows);
			Assert.Contains("街が広くなります。", shows);
			Assert.Contains("「街の拡張」を実行しました！", shows);
			Assert.Equal(100, udat_.townPoint_);
			Assert.Equal(1, UserData.townAddressIndex);
			Assert.True(Map.IsInTown(6, 15));
			Assert.Equal(Mapchip.STATE_FENCE, apdat_.mapchip_[10][5].state_);
			Assert.Equal(Mapchip.STATE_PLAIN, apdat_.mapchip_[10][7].state_);	// the old fence is gone
			Assert.NotNull(apdat_.mapchip_[16][11].GetTenant());	// the gate moved down
			Assert.Contains("今季はもう街イベントを", shows);	// one event a season; 街の拡張 runs once
			Assert.DoesNotContain("48,116 街の拡張", shows.Substring(shows.LastIndexOf("実行しました")));
		}

		[Fact]
		public void EnlargedTownComesBackOnLoadAndStopsAtTheLargest() {
			NewTown();
			apdat_.map_.SetNestTownExtend();
			var os = new ByteArrayOutputStream();
			apdat_.map_.Serialize(os);
			apdat_.NewGame(0, "はじまりの街");
			UserData.townAddressIndex = 1;	// as UserData.Deserialize reads it
			apdat_.map_.Deserialize(new ByteArrayInputStream(os.ToByteArray()));
			Assert.Equal(Mapchip.STATE_FENCE, apdat_.mapchip_[10][5].state_);
			Assert.Equal(Mapchip.STATE_PLAIN, apdat_.mapchip_[10][7].state_);
			Assert.Equal(Mapchip.STATE_ROAD, apdat_.mapchip_[14][11].state_);
			apdat_.map_.SetNestTownExtend();
			apdat_.map_.SetNestTownExtend();
			Assert.Equal(2, UserData.townAddressIndex);
		}

		[Fact]
		public void UpRankRecordsTheDateAndStopsAtFive() {
			NewTown();
			apdat_.save_.ints[1] = 2;
			apdat_.save_.ints[2] = 5;
			udat_.nowRank_ = 4;
			data.RankUpTerm.UpRank(true);
			Assert.Equal(5, udat_.nowRank_);
			Assert.Equal(new int[] { 2, 5 }, udat_.tpClear_[4][3]);
			Assert.Equal(1, apdat_.popupMessages_.Size());
			data.RankUpTerm.UpRank(false);
			Assert.Equal(5, udat_.nowRank_);
		}

		[Fact]
		public void MedalFromAnAwardGoesToAnAdventurer() {
			NewTown();
			var award = new SubForm(SubForm.TYPE_GET_OBJ_FROM_AWARD);
			award.getObjType_ = 10;
			PushOnTop(award);
			Assert.Contains("「勲章」を", Game.Send("wait 41\nshow\nkey OK\n"));
			Assert.Equal(1, udat_.medalNum_);

			PushOnTop(new SubForm(SubForm.TYPE_MEDAL_LIST));	// the ceremony adds one more medal
			string shows = Game.Send("wait 2\nshow\nkey OK\nwait 2\nshow\nkey OK\nwait 70\nshow\nkey OK\nkey OK\nkey OK\nwait 30\ntap 120 180\nwait 30\ntap 120 180\n");
			Assert.Contains("勲章授与式 1/3", shows);
			Assert.Contains("ユウキさんに", shows);
			Assert.Contains("ユウキさんの", shows);	// Draw_mentalUp
			Assert.Equal(1, apdat_.characterData_[0].medalNum_);
			Assert.Equal(1, udat_.medalNum_);

			shows = Game.Send("soft 10\nwait 2\nshow\nkey LEFT\nkey OK\nwait 30\nshow\ntap 120 180\n");	// stop the ceremony
			Assert.Contains("勲章授与式を中止しますか", shows);
			Assert.Contains("勲章授与式を終わります。", shows);
			Assert.IsNotType<SubForm>(FormManager.GetInstance().GetTopForm());
		}
	}
}
