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
			Game.Start();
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
			string shows = PlayUntil(() => Ap.udat_.monthDieDatas.Size() > 0, 2000);	// (a month's end clears the month's kills)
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
			item.treasureType_ = 0;	// an item (not a rare piece of equipment): 薬草
			item.treasureDataId_ = 0;
			int have = Ap.itemData_[0].haveNum_;
			string got = "";
			for (int i = 0; i < 200 && Ap.itemObjs_.Contains(item); i++) {
				if (i % 40 == 39) {	// the adventurer walked off: the item lies beside another one out of town
					for (int k = 0; k < Ap.humans_.Size(); k++) {
						Character2 c = (Character2)Ap.humans_.ElementAt(k);
						if (c.state_ == 5 && item.state_ == 3) {
							item.pos_.Set(c.pos_);
							Camera.ConvertGlobalToAddress(item.pos_, item.address_);
						}
					}
				}
				got += Game.Send("wait 10\nshow\n");
				if (FormManager.GetInstance().GetTopForm() is SubForm) {
					Game.Send("key OK\nwait 2\n");	// a talk or a notice: read on
				}
			}
			Assert.False(Ap.itemObjs_.Contains(item));	// opened and gone
			Assert.True(Ap.itemData_[0].haveNum_ > have);
			Assert.Contains("薬草を手に入れました", got);
		}

		// 突撃の決まり (Character2.AddDamage): 外れは当たらない。体力を削りきると倒れ、倒した冒険者と群れが得る
		[Fact]
		public void FinalBlowFellsTheMonsterAndPaysTheWinner() {
			Game.Start();
			Game.Send(Game.NEW_TOWN);
			Character2 h = new Character2();
			h.Init(0, 90, 0);
			h.SetHp(h.GetHpMax());
			Character2 m = Ap.udat_.AppearMonster(91, 2, new int[] { 10, 25 });
			MAA maa = new MAA();
			m.SetMAA(maa);
			MonsterData md = m.GetMonsterData();
			CharacterData cd = h.GetCharacterData();
			int hp = m.GetHp(), money = cd.monsterMoney_;

			h.chargeMiss_ = true;
			Assert.False(Character2.AddDamage(h, m, hp));
			Assert.Equal(hp, m.GetHp());

			h.chargeMiss_ = false;
			Assert.True(Character2.AddDamage(h, m, hp - 1));
			Assert.NotEqual(3, m.state_);	// 1 left: still standing
			Assert.Equal(0, md.dieCnt_total_);
			Character2.AddDamage(h, m, 1);
			Assert.Equal(3, m.state_);	// fallen
			Assert.Equal(1, md.dieCnt_total_);
			Assert.Equal(money + md.GetDropMoney(), cd.monsterMoney_);
			Assert.Equal(1, cd.monsterDieNum_);
			Assert.Equal(md.GetExp(), maa.getExpSum_);	// the troop's exp, shared when it ends
		}

		// 討伐クエストの出現域: クエストの数だけ出し、最後の1体がボスで「ボス出現！」。大量発生は最初の1体で知らせる
		[Fact]
		public void QuestTroopEndsWithItsBoss() {
			Game.Start();
			Game.Send(Game.NEW_TOWN + "wait 20\ntap 120 180\n");
			QuestData qd = Ap.questData_[2];	// キングスライム討伐: 1体、ボス
			Quest quest = Quest.GenerateQuest(qd, new int[] { 11, 24 });
			Ap.udat_.selectQuest_ = quest;
			MAA maa = MAA.GenerateMonsterAppearBox(MAA.MATYPE_QUEST, quest.address_, null);
			Assert.Equal(qd.GetMonsterNum(), maa.appearNumMax_);
			Character2 h = new Character2();
			h.Init(0, 90, 0);
			h.SetHp(h.GetHpMax());
			Ap.udat_.SetInitPosData(new int[] { 11, 24 }, h);
			Ap.humans_.AddElement(h);
			maa.Update();
			Assert.Equal(1, maa.appearNumSum_);
			Character2 boss = (Character2)maa.monsterList_.ElementAt(0);
			Assert.Equal(qd.monster_bossData_, boss.charaDataId_);
			Assert.True((boss.flag_ & Character2.FLG_BOSS) != 0);
			string show = Game.Send("wait 60\nshow\n");
			Assert.Contains("ボス出現！", show);
			Assert.Contains("キングスライムが", show);

			QuestData many = Ap.questData_[18];	// スライム大量発生
			quest = Quest.GenerateQuest(many, new int[] { 4, 27 });
			Ap.udat_.selectQuest_ = quest;
			maa = MAA.GenerateMonsterAppearBox(MAA.MATYPE_QUEST, quest.address_, null);
			Ap.udat_.SetInitPosData(new int[] { 4, 27 }, h);
			Game.Send("wait 40\ntap 120 180\nwait 2\n");
			maa.Update();
			Assert.Same(Ap.monsters_.ElementAt(0), maa.monsterList_.ElementAt(0));
			Assert.Equal(many.monster_bossData_, ((Character2)Ap.monsters_.ElementAt(0)).charaDataId_);
			show = Game.Send("wait 120\nshow\n");
			Assert.Contains("ﾓﾝｽﾀｰ大量発生", show);
		}
	}
}
