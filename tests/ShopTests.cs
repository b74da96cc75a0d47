using System;
using Xunit;
using main;
using game;

namespace ProgramTests {
	// Pumpkin Co. (buy/sell items, buy facilities) and the magic pot, played through the host from the main menu.
	public class ShopTests {
		const string SHOP = "soft 4\ntap 12 149\n";	// main menu -> ショップ (SHOPPING_TOP)
		const string POT = "soft 4\ntap 6 121\n";	// main menu -> 魔法のツボ (DEVELMP_TOP)

		static AppData Ap { get { return AppData.GetInstance(); } }
		static UserData Ud { get { return UserData.GetInstance(); } }

		[Fact]
		public void BuyAnItemAndSellItBack() {
			Game.Start();
			data.ItemData herb = Ap.itemData_[0];	// 薬草 20G, 3 held, 10 in stock
			string shown = Game.Send(Game.NEW_TOWN + SHOP + "key OK\nshow\nkey OK\nshow\nwait 1\n");
			Assert.Contains("50,97 薬草", shown);	// the buy list
			Assert.Contains("50,116 魔法の粉", shown);
			Assert.Contains("を購入しました", shown);
			Assert.Equal(2980, Ap.save_.lngs[0]);
			Assert.Equal(4, herb.haveNum_);
			Assert.Equal(9, herb.restNum_);

			shown = Game.Send("soft 2\nkey DOWN\nkey OK\nshow\nkey OK\nshow\nwait 1\n");	// sell: half the price back
			Assert.Contains("134,69 所持", shown);
			Assert.Contains("を売却しました", shown);
			Assert.Equal(2990, Ap.save_.lngs[0]);
			Assert.Equal(3, herb.haveNum_);
		}

		[Fact]
		public void ShopRefusesShortMoneyAndDropsSoldOutAndSoldOffRows() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			data.ItemData herb = Ap.itemData_[0];
			Ap.save_.lngs[0] = 10;
			string shown = Game.Send(SHOP + "key OK\nkey OK\nwait 10\nshow\n");
			Assert.Contains("お金が足りません", shown);
			Assert.Equal(10, Ap.save_.lngs[0]);
			Assert.Equal(3, herb.haveNum_);

			Ap.save_.lngs[0] = 1000;
			herb.restNum_ = 1;
			shown = Game.Send("tap 120 180\nwait 20\nkey OK\nwait 1\nshow\n");	// the last one: 薬草 leaves the buy list
			Assert.Equal(0, herb.restNum_);
			Assert.DoesNotContain("50,97 薬草", shown);
			Assert.Contains("50,97 魔法の粉", shown);

			herb.haveNum_ = 1;
			shown = Game.Send("soft 2\nkey DOWN\nkey OK\nkey OK\nwait 1\nshow\n");	// sell the only 薬草: gone from the sell list
			Assert.Equal(0, herb.haveNum_);
			Assert.Equal(990, Ap.save_.lngs[0]);
			Assert.DoesNotContain("50,97 薬草", shown);
		}

		[Fact]
		public void BuyAFacilityWithTownPoints() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			data.TenantData bakery = null;
			foreach (data.TenantData td in Ap.tenantData_) if (td.name_ == "パン屋") bakery = td;
			string shown = Game.Send(SHOP + "key DOWN\nkey DOWN\nkey OK\nshow\nkey OK\nwait 10\nshow\n");
			Assert.Contains("116,94 パン屋", shown);	// the facility list, first row
			Assert.Contains("街ポイントが", shown);	// none yet: refused
			Assert.NotEqual(2, bakery.state_);

			Ud.townPoint_ = bakery.buyCost_ + 5;
			Game.Send("tap 120 180\nwait 20\nkey OK\nkey OK\nkey OK\nwait 2\n");	// buy -> GET_OBJ -> OK
			Assert.Equal(5, Ud.townPoint_);
			Assert.Equal(2, bakery.state_);
		}

		[Fact]
		public void MagicPotTakesAnItemAndMakesARecipe() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			data.ItemData herb = Ap.itemData_[0], goodHerb = Ap.itemData_[1];	// 上薬草 needs 体力10 技5
			Ud.mpotParam_[(int)UserData.MGP.hp] = 8;
			Ud.mpotParam_[(int)UserData.MGP.sp] = 5;
			string shown = Game.Send(POT + "show\nkey OK\nshow\nkey OK\nwait 100\nshow\n");	// put 薬草 in (体力+2)
			Assert.Contains("34,160 素材を入れる", shown);
			Assert.Contains("50,97 薬草", shown);
			Assert.Contains("薬草を入れました", shown);
			Assert.Equal(2, herb.haveNum_);
			Assert.Equal(10, Ud.mpotParam_[(int)UserData.MGP.hp]);

			shown = Game.Send("key OK\nsoft 2\nwait 40\ntap 120 180\nkey RIGHT\nkey OK\nshow\nkey OK\nwait 8\nshow\nkey OK\nwait 20\nshow\n");
			Assert.Contains("レシピ 1/2", shown);
			Assert.Contains("(アイテム) を作ります", shown);
			Assert.Contains("上薬草ができました", shown);
			Assert.Equal(1, goodHerb.haveNum_);
			Assert.Equal(0, Ud.mpotParam_[(int)UserData.MGP.hp]);
			Assert.Equal(0, Ud.mpotParam_[(int)UserData.MGP.sp]);
		}

		[Fact]
		public void AWeekLaterThePotMeltsItsMaterialAndTeachesARecipe() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			int[] p = Ud.mpotParam_;
			p[(int)UserData.MGP.create] = 1;
			p[(int)UserData.MGP.mat_to_hp] = 4;
			p[(int)UserData.MGP.mat] = 19;	// 鋼の剣 is learnt at 20
			Ap.save_.ints[3]++;	// a week passes
			string shown = Game.Send(POT + "wait 8\nshow\nkey OK\nkey OK\nwait 90\nshow\nkey OK\n");
			Assert.Contains("鋼の剣", shown);
			Assert.Contains("のレシピを覚えました！", shown);
			Assert.Contains("ツボの中で素材がとけました！", shown);
			Assert.Equal(1, Ap.magicPotRecipe_[1].state_);
			Assert.Equal(20, p[(int)UserData.MGP.mat]);
			Assert.Equal(4, p[(int)UserData.MGP.hp]);
		}
	}
}
