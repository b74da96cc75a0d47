using System;
using Xunit;
using game;
using main;
using data;
using form;

namespace ProgramTests {
	// モンスター: 群れが現れて冒険者と戦い、倒れ、落とした物が拾われる (ホストを通して)、戦いの決まり
	public class MonsterTests {
		static AppData Ap { get { return AppData.GetInstance(); } }

		// 新しい街を7月 (モンスターが出始める月) から、画面が出れば読んでタップで閉じながら進める
		static string PlayUntil(Func<bool> done, int rounds) {
			Game.Start(true);
			Game.Send(Game.NEW_TOWN);
			Ap.save_.ints[2] = 6;
			string shows = "";
			for (int i = 0; i < rounds && !done(); i++) {
				string s = Game.Send("wait 10\nshow\n");
				if (FormManager.GetInstance().GetTopForm() is SubForm) {
					shows += s;
					Game.Send("tap 120 180\nwait 2\n");
				}
			}
			return shows;
		}

		static int Kills() {
			int n = 0;
			foreach (MonsterData md in Ap.monsterData_) {
				n += md.dieCnt_total_;
			}
			return n;
		}

		[Fact]
		public void TroopAppearsFightsAndFalls() {
			string shows = PlayUntil(() => Kills() > 0, 2000);
			Assert.True(Kills() > 0, "no troop fell");
			Assert.Contains("93,49 新種ﾓﾝｽﾀｰ", shows);	// the new-species window, its camera pan and the monster info
			Assert.Contains("出現しました!!", shows);
			Assert.Contains("が現れました", shows);
			Assert.Contains("倒した数…", shows);
			int money = 0;
			foreach (CharacterData cd in Ap.characterData_) {
				money += cd.monsterMoney_;
			}
			Assert.True(money > 0);	// the winner gained the drop money
			Assert.True(Ap.udat_.monthDieDatas.Size() > 0);

			// an item dropped beside an adventurer out of town: picked up, it reaches the town's items
			Character2 h = null;
			for (int i = 0; i < 40 && h == null; i++) {
				for (int k = 0; k < Ap.humans_.Size(); k++) {
					Character2 c = (Character2)Ap.humans_.ElementAt(k);
					if (c.state_ == 5 && c.script_.Size() > 0) {
						h = c;
					}
				}
				if (h == null) {
					Game.Send("wait 50\ntap 120 180\n");
				}
			}
			Assert.NotNull(h);
			int[] addr = { h.address_[0], h.address_[1] };
			Character2 m = Ap.udat_.AppearMonster(Character2.GetMonsterUniqueId(), 0, addr);
			ItemObj item = ItemObj.RegistDropItem3_here(m.pos_, h, m);
			Assert.NotNull(item);
			int have = Ap.itemData_[item.treasureDataId_].haveNum_;
			string got = "";
			for (int i = 0; i < 60 && !got.Contains("を手に入れました"); i++) {
				got += Game.Send("wait 10\nshow\ntap 120 180\n");
			}
			Assert.Contains(Ap.itemData_[item.treasureDataId_].name_ + "を手に入れました", got);
			Assert.Equal(have + 1, Ap.itemData_[item.treasureDataId_].haveNum_);
			Game.Send("wait 60\n");
			Assert.False(Ap.itemObjs_.Contains(item));
		}
	}
}
