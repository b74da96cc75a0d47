using Xunit;
using data;
using game;
using main;

namespace ProgramTests {
	// Facilities earn and cost (the inn, the weapon shop, upkeep, the new year), and the month's updates (events, restock), through the host.
	public class FacilityTests {
		// main menu -> 建設 -> 武器屋 (its first-time talks read) beside the road at (13, 7); then 宿屋 (2x2) at (10, 10)
		const string BUILD = "soft 4\nkey OK\nwait 30\ntap 120 180\nwait 4\nkey OK\nwait 40\ntap 120 180\nwait 2\nkey RIGHT\nkey RIGHT\nkey UP\nkey OK\nwait 2\n"
			+ "soft 4\nkey OK\nwait 4\nkey DOWN\nkey DOWN\nkey OK\nwait 4\nkey LEFT\nkey LEFT\nkey LEFT\nkey DOWN\nkey DOWN\nkey DOWN\nkey OK\nwait 2\n";
		const string TOWN_EVENTS = "soft 4\nkey DOWN\nkey DOWN\nkey OK\nkey DOWN\nkey DOWN\nkey OK\nwait 2\nshow\n";	// main menu -> 街 -> 街イベント
		const string INCOME_YEAR = "soft 7\ntap 40 93\nwait 2\nkey RIGHT\nwait 2\nshow\n";	// info menu -> 収支, 今年

		static AppData Ap { get { return AppData.GetInstance(); } }
		static UserData Ud { get { return UserData.GetInstance(); } }

		static Tenant TenantAt(int x, int y) {
			return Ap.mapchip_[y][x].GetTenant();
		}

		static int Takings(Tenant t) {
			int sum = 0;
			for (int m = 0; m < 12; m++) {
				sum += t.records_[m][0];
			}
			return sum;
		}

		// a new town where no more adventurers come (so no arrival talk stops a script)
		static void NewTown() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			Ud.appear_rate = int.MaxValue;
		}

		// runs the town to the last frame of this month: the next frame is the month's end
		static void ToMonthEnd() {
			Ud.monthCnt_ = UserData.MONTH_FRAME - 1;
		}

		[Fact]
		public void InnAndWeaponShopEarnAndTheMonthsUpkeepIsPaid() {
			Game.Start();
			Game.Send(Game.NEW_TOWN + BUILD);
			Tenant shop = TenantAt(13, 7), inn = TenantAt(10, 10);
			Assert.Equal("武器屋", shop.GetTenantData().name_);
			Assert.Equal("宿屋", inn.GetTenantData().name_);
			Ap.weaponData_[3].ChangeState(1);	// 鋼の剣 and ロングボウ in the shop (as quest treasures bring them): the sword and bow users buy
			Ap.weaponData_[5].ChangeState(1);
			for (int i = 0; i < 200 && (Takings(shop) == 0 || Takings(inn) == 0 || Ap.save_.ints[2] == 0); i++) {
				Game.Send("wait 100\nkey OK\n");
			}
			Assert.True(Takings(shop) >= Ap.weaponData_[3].price_ || Takings(shop) >= Ap.weaponData_[5].price_);	// the weapon's price
			Assert.True(Takings(inn) >= inn.GetTenantData().GetTenantParamAndBonus(0, inn));
			int income = 0, upkeep = 0;
			for (int m = 0; m <= Ap.save_.ints[2]; m++) {
				income += Ap.GetMoneyRecord(m, 0)[0];
				upkeep += Ap.GetMoneyRecord(m, 0)[1];
			}
			Assert.Equal(Takings(shop) + Takings(inn), income);	// the town's facility income is theirs
			Assert.Equal(Ap.save_.ints[2] * (shop.GetTenantData().GetTenantParamAndBonus(3, shop) + inn.GetTenantData().GetTenantParamAndBonus(3, inn)), upkeep);	// each month's end: both upkeeps
			for (int i = 0; i < 20 && form.FormManager.GetInstance().GetTopForm() != Ap.frmGame_; i++) {	// the talks that came up read
				Game.Send("wait 30\nkey OK\n");
			}
			string shown = Game.Send(INCOME_YEAR);
			Assert.Matches(",83 " + AppData.CommaSeparate(income) + "G\n\\d+,83 " + AppData.CommaSeparate(upkeep) + "G\n", shown);	// 施設: 収入, 支出
		}

		[Fact]
		public void WeakAdventurerRestsAtTheInnPaysAndLeavesWell() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			Tenant inn = TenantData.Build(new int[] { 10, 10 }, 8, 0, true, false);
			Character2 c = null;	// one walking, not on his way home
			for (int i = 0; i < 100 && c == null; i++) {
				Game.Send("wait 10\nkey OK\n");
				for (int j = 0; j < Ap.humans_.Size(); j++) {
					Character2 h = (Character2)Ap.humans_.ElementAt(j);
					if (h.state_ == Character2.IDLE && (h.flag_ & (32 | Character2.FLG_GOHOME)) == 0) {
						c = h;
					}
				}
			}
			c.SetHp(1);
			c.ChangeState(10);	// a battle just ended
			c.stateCnt_ = Character2.BATTLEEND_TIME;
			int before = 0;
			for (int i = 0; i < 1000 && c.state_ != 4; i++) {	// 4: in a facility
				before = Takings(inn);
				Game.Send("key OK\n");
			}
			Game.Send("key OK\n");
			Assert.True(inn.tenantUserList_.Contains(c));
			Assert.Equal(1, c.GetHp());
			Assert.True(Takings(inn) - before >= inn.GetTenantData().GetTenantParamAndBonus(0, inn));	// paid on arrival
			for (int i = 0; i < 100 && inn.tenantUserList_.Contains(c); i++) {
				Game.Send("wait 10\nkey OK\n");
			}
			Assert.Equal(c.GetHpMax(), c.GetHp());
		}

		[Fact]
		public void TakingsStartAtZeroInTheNewYear() {
			NewTown();
			Tenant inn = TenantData.Build(new int[] { 10, 10 }, 8, 0, true, false);
			Ap.save_.ints[2] = 11;	// December's last frame
			inn.RecordAddMoney(160);
			ToMonthEnd();
			Game.Send("wait 1\n");
			Assert.Equal(new int[] { 1, 0 }, new int[] { Ap.save_.ints[1], Ap.save_.ints[2] });	// 2年目 1月
			Assert.Equal(0, inn.GetRecordIncome());
		}

		[Fact]
		public void EventHeldLastSeasonCanBeHeldAgain() {
			NewTown();
			Ud.townPoint_ = 300;
			Ap.save_.ints[2] = 1;	// 2月: the next month is spring
			AsEventData spring = Ap.asEventData_[0];
			// 春祭り is held (its first-time talk read), played to its end: this season the list has it no more
			string shown = Game.Send(TOWN_EVENTS + "wait 30\ntap 120 180\nwait 2\nkey OK\nwait 1\nkey OK\nwait 70\nkey OK\nwait 10\nkey OK\nwait 40\nkey OK\nwait 10\nshow\nsoft 2\nsoft 2\nsoft 2\n" + TOWN_EVENTS);
			Assert.Equal(1, spring.actNum_);
			Assert.DoesNotContain("48,97 春祭り", shown.Substring(shown.LastIndexOf("4,0 ")));
			ToMonthEnd();
			shown = Game.Send("wait 30\ntap 120 180\nwait 2\n" + TOWN_EVENTS);
			Assert.Contains("48,97 春祭り", shown);
			Assert.Contains("今季あと1回", shown);
		}

		[Fact]
		public void SoldOutGoodsAreBackAfterTheMonthsEnd() {
			NewTown();
			ItemData herb = Ap.itemData_[0];
			herb.restNum_ = 0;
			ToMonthEnd();
			string shown = Game.Send("wait 1\nsoft 4\ntap 12 149\nkey OK\nshow\n");
			Assert.True(herb.restNum_ > 0);
			Assert.Contains("50,97 薬草", shown);
		}
	}
}
