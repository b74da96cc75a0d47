using Xunit;
using data;
using game;
using main;

namespace ProgramTests {
	// Adventurers: a rank-up brings a new one to town; mastering a job opens the mastery screen, played through the host.
	public class AdventurerTests {
		const string TOWN_MENU = "soft 4\nkey DOWN\nkey DOWN\nkey OK\n";	// main menu -> 街
		const string READ = "wait 30\ntap 120 180\n";	// reads a one-page talk

		AppData apdat_;
		UserData udat_;

		void NewTown() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
		}

		[Fact]
		public void AnAdventurerInHisHousesColumnGoesHome() {
			NewTown();
			TenantData.SetMyHomeParam(TenantData.Build(new int[] { 13, 6 }, 13, 0, true, false), apdat_.characterData_[0]);
			Character2 c = new Character2();
			c.Init(0, 90, 0);
			c.address_[0] = 13;	// three cells below the house
			c.address_[1] = 9;
			bool home = false;
			for (int i = 0; i < 20 && !home; i++) {	// (one time in ten he walks elsewhere)
				home = c.GetMapchip(5, 3, 1, new java.util.Vector()) == apdat_.mapchip_[6][13];
			}
			Assert.True(home);
		}

		[Fact]
		public void RankUpBringsANewAdventurerToTown() {
			NewTown();
			for (int i = 0; i < 3; i++) {
				TenantData.Build(new int[] { 13 + i, 6 }, 11, 0, true, false);
			}
			udat_.townPopularPoint_ = 100;
			CharacterData cecil = apdat_.characterData_[3];	// the one rank 1 releases
			Assert.Equal(0, cecil.state_);
			// the rank-up, then its talks (お祭り, ツボ, ランク, 新しい冒険者) and the new adventurer's screen
			string s = Game.Send(TOWN_MENU + "key OK\nkey OK\n" + READ + READ + READ + "wait 30\nshow\ntap 120 180\nwait 45\nshow\ntap 120 180\n");
			Assert.Equal(1, udat_.nowRank_);
			Assert.Contains("新しい冒険者がやってきました！", s);
			Assert.Contains("84,175 セシルさんが\n48,192 訪れるようになりました。", s);
			Assert.Equal(1, cecil.state_);
			// the next rank's term is met: 4 of 4 adventurers
			s = Game.Send(READ + "wait 215\ntap 120 180\nsoft 2\nsoft 2\n" + TOWN_MENU + "key OK\nshow\nsoft 2\nsoft 2\n");
			Assert.Contains("街ランク 1 → 2", s);
			Assert.Contains("30,152 冒険者の数\n168,152 4/4\n200,152 ○", s);
			// and she comes to town: picked first (as the 万屋 picks), with the next arrival due
			cecil.townOutMonth_ = 10;
			udat_.appear_rate = 1;
			Game.Send("wait 2\n");
			bool here = false;
			for (int i = 0; i < apdat_.humans_.Size(); i++) {
				here |= ((Character2)apdat_.humans_.ElementAt(i)).GetCharacterData() == cecil;
			}
			Assert.True(here);
		}

		[Fact]
		public void ReachingTheTopLevelMastersTheJobOnce() {
			NewTown();
			CharacterData hero = apdat_.characterData_[0];
			hero.lv_[0] = 9;
			hero.StockExp(0, CharacterData.GetNextLvUpExp(9, hero.GetJob()));
			Assert.Equal(10, hero.GetLv());
			int luck = hero.baseParam_[5];
			// 70: mastered -> the bonus -> its talk, then "転職しますか?" (転職する chosen; soft 2 goes on as OK does, so no 戻る) -> 選択: the job list
			string s = Game.Send("wait 41\nshow\nkey OK\nwait 41\nshow\nkey OK\n" + READ + "key OK\nwait 2\nshow\n");
			Assert.Contains("転職しますか?", s);
			Assert.DoesNotContain("戻る", s);
			s += Game.Send("tap 20 230\nwait 2\nshow\n");
			Assert.Contains(hero.GetName() + "さんが\n57,174 冒険者をきわめました!", s);
			Assert.Contains("熟練ボーナス\n108,174 運+5", s);
			Assert.Contains("職業一覧", s);
			Assert.Equal(luck + 5, hero.baseParam_[5]);
			// once: more experience at the top level opens nothing
			hero.StockExp(0, 1000);
			Assert.DoesNotContain("ジョブ熟練", Game.Send("soft 2\nsoft 2\nwait 41\nshow\n"));
			Assert.Equal(luck + 5, hero.baseParam_[5]);
		}
	}
}
