using System;
using Xunit;
using main;
using game;
using data;

namespace ProgramTests {
	// Building as a player does it: main menu -> 建設 -> a facility -> a place -> OK, and the facility screens.
	public class BuildTests {
		// main menu -> 建設 -> row `row` of the shops page; the first time, its tutorials read
		static string Pick(int row, bool first) {
			string t = first ? "wait 30\ntap 120 180\n" : "";
			return "soft 4\nkey OK\n" + t + "wait 4\n" + (row > 0 ? "key DOWN\n" : "") + "key OK\n" + (first ? "wait 40\ntap 120 180\n" : "") + "wait 2\n";
		}

		// from the town's middle (11, 8): two right, one up; a 2-cell shop there stands on (13, 7) and (12, 7)
		const string PLACE = "key RIGHT\nkey RIGHT\nkey UP\n";

		static Tenant TenantAt(int x, int y) {
			return AppData.GetInstance().mapchip_[y][x].GetTenant();
		}

		[Fact]
		public void BuiltShopStandsCostsItsPriceAndIsUsed() {
			Game.Start();
			Game.Send(Game.NEW_TOWN + Pick(0, true));
			AppData apdat = AppData.GetInstance();
			long money = apdat.save_.lngs[0];
			string show = Game.Send(PLACE + "show\nkey OK\nwait 2\n");
			Assert.Contains("武器屋 500G", show);
			Tenant t = TenantAt(13, 7);
			Assert.Equal(3, t.tenantDataId_);
			Assert.Same(t, TenantAt(12, 7));
			Assert.True(apdat.udat_.tenantList_.Contains(t));
			Assert.Equal(money - 500, apdat.save_.lngs[0]);
			Assert.Equal(0, apdat.frmGame_.state_);
			// once built, adventurers walk to it and use it
			for (int i = 0; i < 40 && apdat.tenantData_[3].tenantUserNum_ == 0; i++) {
				Game.Send("wait 100\ntap 120 180\n");
			}
			Assert.True(apdat.tenantData_[3].tenantUserNum_ > 0);
		}

		[Fact]
		public void FacilityInfoUpgradesWithAnItem() {
			Game.Start();
			Game.Send(Game.NEW_TOWN + Pick(1, true) + PLACE + "key OK\nwait 2\n");
			AppData apdat = AppData.GetInstance();
			Tenant t = TenantAt(13, 7);
			Assert.Equal("道具屋", t.GetTenantData().name_);
			// its 20th user levels it up; chosen on the town (state 7, as the facility list leaves it), OK shows the level-up, then its info
			TenantData td = t.GetTenantData();
			td.tenantUserNum_ = td.GetNextLvUpNum() - 1;
			td.AddTenantUserNum();
			apdat.camera.subTenant_ = t;
			apdat.frmGame_.ChangeState(7);
			string info = Game.Send("key OK\nwait 45\nshow\nkey OK\nwait 2\nkey OK\nwait 2\nkey OK\nwait 2\nshow\n");
			Assert.Contains("ﾚﾍﾞﾙｱｯﾌﾟしました!", info);
			Assert.Equal(2, td.lv_);
			Assert.False(td.isLvUp_);
			Assert.Contains("施設情報 1/2", info);
			Assert.Contains("ｱｲﾃﾑを使用する", info);
			// OK -> an item (薬草): the facility is upgraded; the 5th upgrade brings the strength bonus (town popularity)
			ItemData herb = apdat.itemData_[0];
			int have = herb.haveNum_, price = td.GetTenantParamAndBonus(0, t), popular = apdat.udat_.townPopularPoint_;
			t.strenBonusData[0] = Tenant.TSTRENBONUS_ITEMNUM - 1;
			string shows = Game.Send("key OK\nwait 2\nshow\nkey OK\nwait 2\nshow\nkey OK\nwait 2\nkey OK\nwait 2\nkey OK\nwait 2\nkey OK\nwait 100\nkey OK\nwait 2\nshow\n");
			Assert.Contains(herb.name_, shows);
			Assert.Contains("5回強化しました!", shows);
			Assert.Contains("道具屋が強化されました!", shows);
			Assert.Equal(have - 1, herb.haveNum_);
			Assert.Equal(price + herb.tenantItemUp_[0], td.GetTenantParamAndBonus(0, t));
			Assert.Equal(0, t.strenBonusData[0]);
			Assert.Equal(popular + 20, apdat.udat_.townPopularPoint_);
		}

		[Fact]
		public void BuildIsRefusedWhereTheGroundIsTakenOrMoneyShort() {
			Game.Start();
			Game.Send(Game.NEW_TOWN + Pick(0, true) + PLACE + "key OK\nwait 2\n");
			AppData apdat = AppData.GetInstance();
			form.GameForm game = apdat.frmGame_;
			Assert.False(game.ChBuild(new int[] { 13, 7 }, 0, false));	// the shop
			Assert.False(game.ChBuild(new int[] { 11, 7 }, 0, false));	// a road
			Assert.False(game.ChBuild(new int[] { 2, 2 }, 0, false));	// outside the town
			Assert.True(game.ChBuild(new int[] { 14, 10 }, 0, false));	// free ground
			Assert.True(game.ChBuild(new int[] { 13, 7 }, 3, false));	// a shop can be pulled down, a gate not
			Assert.False(game.ChBuild(new int[] { 11, 13 }, 3, false));
			// another shop on the same place (build mode starts where it was left): refused with its reason, nothing paid
			long money = apdat.save_.lngs[0];
			string show = Game.Send(Pick(0, false) + "key OK\nwait 2\nshow\n");
			Assert.Contains("武器屋があります", show);
			Assert.Equal(money, apdat.save_.lngs[0]);
			Assert.Equal(1, game.state_);
			// too little money: the list says so, and choosing it tells the player
			apdat.save_.lngs[0] = 100;
			show = Game.Send("soft 9\nsoft 4\nkey OK\nwait 4\nshow\nkey OK\nwait 30\nshow\n");
			Assert.Contains("お金が足りません", show);
			Assert.Contains("お金が足りません。", show);
			Assert.Equal(0, game.state_);
		}
			// closes the talks and notices on top of the town, keeping what they showed
		static string CloseTalks() {
			string seen = "";
			for (int i = 0; i < 12 && form.FormManager.GetInstance().GetTopForm() != AppData.GetInstance().frmGame_; i++) {
				seen += Game.Send("wait 40\nshow\nkey OK\nwait 2\ntap 120 180\n");
			}
			return seen;
		}

		[Fact]
		public void MyHomeForTheAdventurerWhoAsksRunsHisScripts() {
			Game.Start();
			Game.Send(Game.NEW_TOWN + "soft 4\nkey OK\nwait 30\ntap 120 180\nwait 4\nkey RIGHT\nkey OK\nwait 40\ntap 120 180\nwait 2\n" + PLACE + "key OK\nwait 2\n");
			AppData apdat = AppData.GetInstance();
			Tenant house = TenantAt(13, 7);
			Assert.Equal("住宅", house.GetTenantData().name_);
			CharacterData cd = apdat.characterData_[0];
			cd.niconicoValue_ = cd.needMyHomeHeart_;	// he has come to like the town: at the week's end he asks (his hope script)
			string seen = "";
			for (int i = 0; i < 20 && (cd.flag_ & 4) == 0; i++) {
				seen += Game.Send("wait 30\n") + CloseTalks();
			}
			seen += CloseTalks();
			Assert.Contains("この街が気に入りました!", seen);
			Assert.True((cd.flag_ & 4) != 0);
			// the house's info -> 入居希望者 -> him: paid, his MyHome is built on its place
			apdat.camera.subTenant_ = house;
			apdat.frmGame_.ChangeState(7);
			long money = apdat.save_.lngs[0];
			Assert.Contains(cd.GetName(), Game.Send("key OK\nwait 2\nkey OK\nwait 2\nshow\nkey OK\nwait 2\n"));
			Assert.Equal(money - cd.needMyHomeCost_, apdat.save_.lngs[0]);
			Assert.Equal(12, TenantAt(13, 7).GetTenantData().type_);
			Assert.Equal(0, apdat.frmGame_.state_);	// the view of the pulled-down house is left
			seen = "";
			for (int i = 0; i < 10 && !seen.Contains("マイホーム完成"); i++) {
				seen += Game.Send("wait 30\n") + CloseTalks();
			}
			Assert.Contains("マイホームができた!", seen);	// his built script: the talk, the money, the flag off
			Assert.Equal(money - cd.needMyHomeCost_ + 200, apdat.save_.lngs[0]);
			Assert.Equal(0, cd.flag_ & 4);
			Assert.Equal(1, cd.myHouse_[2]);
			// at the month's end he pays his tax: the list, then the money
			for (int i = 0; i < 50 && !Game.Send("wait 30\nshow\n").Contains("税金収入"); i++) {
				if (!(form.FormManager.GetInstance().GetTopForm() is form.GameForm)) {
					Game.Send("tap 120 180\n");
				}
			}
			money = apdat.save_.lngs[0];
			int tax = cd.taxMoney_;
			Assert.True(tax > 0);
			Game.Send("key OK\nwait 2\n");
			Assert.Equal(money + tax, apdat.save_.lngs[0]);
		}
	}
}
